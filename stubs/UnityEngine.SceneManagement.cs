// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): loading a scene only
// destroys the objects that DontDestroyOnLoad did not keep and names the new active scene; the
// scene's own objects are built by whoever plays the engine's part.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.kept)
                    Object.Destroy(go);
            active = new Scene { name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}

using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene objects as the engine's scene file would hold them: each script on its object, and
/// every object, text, image, transform and animator field it leaves unset given a fresh one (objects
/// start hidden, as panels and waves do).
/// </summary>
public static class SceneBuilder
{
    public static T Build<T>(string name) where T : MonoBehaviour, new()
    {
        return Fill(new GameObject(name).AddComponent<T>());
    }

    public static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.IsStatic || field.GetValue(script) != null)
                continue;
            if (field.FieldType == typeof(GameObject))
            {
                GameObject go = new GameObject(field.Name);
                go.AddComponent<Animator>();
                go.SetActive(false);
                field.SetValue(script, go);
            }
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
            else if (field.FieldType == typeof(Image))
                field.SetValue(script, new GameObject(field.Name).AddComponent<Image>());
            else if (field.FieldType == typeof(Transform))
                field.SetValue(script, new GameObject(field.Name).transform);
            else if (field.FieldType == typeof(RuntimeAnimatorController))
                field.SetValue(script, new RuntimeAnimatorController());
        }
        return script;
    }

    public static GameObject Point(string name, float x, float z)
    {
        GameObject point = new GameObject(name);
        point.transform.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>The player: tagged "Player", with its collider and the FPS controller.</summary>
    public static GameObject Player()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.AddComponent<FPSRigidBodyWalker>();
        return player;
    }

    public static GameObject Zone(string tag)
    {
        GameObject zone = new GameObject(tag);
        zone.tag = tag;
        zone.AddComponent<Trigger_Sensor>();
        return zone;
    }

    /// <summary>
    /// A soldier at (x, 0, 20) patrolling as "alpha2", with its body and head hitboxes, and T
    /// (EnemyPositioning or EnemyPositioning2) sending it to its three posts, 3 units a second.
    /// </summary>
    public static T Soldier<T>(string name, float x, GameObject player, Image health) where T : MonoBehaviour, new()
    {
        GameObject soldier = new GameObject(name);
        soldier.tag = "alpha2";
        soldier.transform.position = new Vector3(x, 0, 20);
        soldier.AddComponent<Animator>();
        soldier.AddComponent<AudioSource>();
        hitbody body = Build<hitbody>(name + " body");
        body.parent = soldier;
        Hithead head = Build<Hithead>(name + " head");
        head.parent = soldier;
        head.hb = body;
        WayPoints patrol = soldier.AddComponent<WayPoints>();
        patrol.hb = body;
        patrol.movingSpeed = 1;
        patrol.wayPoints = new GameObject[] { Point(name + " route 1", x, 22), Point(name + " route 2", x, 18) };
        Fill(patrol);
        dynamic posts = soldier.AddComponent<T>();
        posts.Pos1 = Point(name + " Pos1", x, 17);
        posts.Pos2 = Point(name + " Pos2", x + 2, 16);
        posts.Pos3 = Point(name + " Pos3", x - 2, 16);
        posts.target = player;
        posts.health = health;
        posts.hb = body;
        posts.cro = player.GetComponent<FPSRigidBodyWalker>();
        posts.movementSpeed = 3;
        return Fill((T)posts);
    }
}

// Stand-in for Unity's UI package (namespace UnityEngine.UI): the image and text fields the game's
// scripts set. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Clamped to 0..1, as the engine does.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

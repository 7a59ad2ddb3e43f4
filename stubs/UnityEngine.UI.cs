// Stand-in for the Unity engine's UI module (UnityEngine.UI): the values the scripts set; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

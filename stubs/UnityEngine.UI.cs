// A stand-in for Unity's UnityEngine.UI, which cannot run here: the slider and image, as far as the scripts use them.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        private float sliderValue;

        public float value
        {
            get => this.sliderValue;
            set => this.sliderValue = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

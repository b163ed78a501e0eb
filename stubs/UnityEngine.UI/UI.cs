// Stand-in for Unity's UI components that the scripts use: Text, Image and ScrollRect. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>
        /// Held between 0 and 1, as the engine does.
        /// </summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}

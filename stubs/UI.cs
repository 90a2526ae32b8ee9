// Stand-in for UnityEngine.UI: the values of Text, Button, Image and Slider that the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public bool raycastTarget = true;
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0, 1);
        }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; } = 1;
    }
}

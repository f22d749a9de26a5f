// Stand-in for Unity's UnityEngine.UI: the values the scripts set, with no drawing.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text;
    }
}

// Stand-in for the Unity engine's UI components: only the values that the scripts set.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

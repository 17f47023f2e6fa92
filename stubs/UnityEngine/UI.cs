// Stand-in for the Unity engine's UnityEngine.UI, written from what src/ calls. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
    }
}

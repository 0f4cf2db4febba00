// Stand-in for the Unity engine: the UI components that the game sets (UnityEngine.UI).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

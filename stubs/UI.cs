// A stand-in of the Unity engine's UI for running these scripts here, not the engine.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

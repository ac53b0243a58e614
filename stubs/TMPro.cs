// A stand-in of the Unity engine's TextMesh Pro texts for running these scripts here, not the engine.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}

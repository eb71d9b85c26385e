// Stand-in for TextMeshPro, not the package: a text component keeps its text and settings,
// nothing draws.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { Center }

    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }

    public class TextMeshPro : Behaviour
    {
        public string               text;
        public float                fontSize;
        public TextAlignmentOptions alignment;
        public Color32              color;
    }
}

// Stand-in for TextMesh Pro (namespace TMPro): a small replacement written for this project, not the
// library's code. The text components hold the state that src sets (text, font, size, spacing,
// alignment, wrapping, auto-size); nothing is rendered, the host's dump shows `text`.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft, Top, TopRight,
        Left, Center, Right,
        BottomLeft, Bottom, BottomRight,
    }

    /// <summary>A font asset: a blank placeholder, like the other art here.</summary>
    public class TMP_FontAsset : Object { }

    public abstract class TMP_Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36f;
        public float fontSizeMin { get; set; } = 18f;
        public float fontSizeMax { get; set; } = 72f;
        public bool enableAutoSizing { get; set; }
        public float lineSpacing { get; set; }
        public bool richText { get; set; } = true;
        public bool enableWordWrapping { get; set; } = true;
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
    }

    public class TextMeshProUGUI : TMP_Text { }
}

/*
 * Copies the display settings of a legacy UI Text into plain fields, then applies them to a
 * TextMeshProUGUI, so a Text's look can be carried over to a TMP text. The constructor takes a
 * snapshot of rect size, content and formatting. ProcessTMPro writes that snapshot onto the
 * target, turning wrap mode into TMP word wrapping and each TextAnchor into its
 * TextAlignmentOptions counterpart. The font applied comes from a static field shared by every
 * instance, not from the source Text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TextWrapper
{

    public string text;
    public TextAnchor alignment;
    public int fontSize;
    public FontStyle fontStyle;
    public HorizontalWrapMode horizontalOverflow;
    public float lineSpacing;
    public bool resizeTextForBestFit;
    public int resizeTextMaxSize;
    public int resizeTextMinSize;
    public bool supportRichText;
    public VerticalWrapMode verticalOverflow;
    public Color color;
    /// <summary>
    /// Width and height of the source's RectTransform are written back onto the target so that its
    /// box matches.
    /// </summary>
    public float width;
    public float height;

    /// <summary>
    /// This one value is shared by all wrappers and is read only through Font.
    /// </summary>
    static TMP_FontAsset font;

    public TextWrapper(Text t)
    {
        width = t.rectTransform().GetWidth();
        height = t.rectTransform().GetHeight();
        text = t.text;
        alignment = t.alignment;
        fontSize = t.fontSize;
        fontStyle = t.fontStyle;
        horizontalOverflow = t.horizontalOverflow;
        lineSpacing = t.lineSpacing;
        resizeTextForBestFit = t.resizeTextForBestFit;
        resizeTextMaxSize = t.resizeTextMaxSize;
        resizeTextMinSize = t.resizeTextMinSize;
        supportRichText = t.supportRichText;
        verticalOverflow = t.verticalOverflow;
        color = t.color;
    }

    static TMP_FontAsset Font
    {
        get
        {
            return font;
        }
    }

    public void ProcessTMPro(TextMeshProUGUI t)
    {
        t.rectTransform().SetWidth(width);
        t.rectTransform().SetHeight(height);
        t.text = text;
        t.font = Font;
        // The integer size is copied into TMP's float font size unchanged, so 14 stays 14.
        t.fontSize = fontSize;
        t.lineSpacing = lineSpacing;
        t.richText = supportRichText;
        // Best fit becomes TMP auto-sizing, bounded by the copied minimum and maximum sizes.
        t.enableAutoSizing = resizeTextForBestFit;
        t.fontSizeMin = resizeTextMinSize;
        t.fontSizeMax = resizeTextMaxSize;
        t.color = color;

        // Only Wrap changes the target; for Overflow, whatever word-wrapping setting the target
        // already has is left as it is.
        if (horizontalOverflow == HorizontalWrapMode.Wrap)
        {
            t.enableWordWrapping = true;
        }

        // Each anchor row maps to Top, plain Left/Center/Right or Bottom, so MiddleLeft becomes
        // Left. All nine TextAnchor values have a case, so every source alignment is carried over.
        switch(alignment)
        {
            case TextAnchor.UpperLeft:
                t.alignment = TextAlignmentOptions.TopLeft;
                break;
            case TextAnchor.UpperCenter:
                t.alignment = TextAlignmentOptions.Top;
                break;
            case TextAnchor.UpperRight:
                t.alignment = TextAlignmentOptions.TopRight;
                break;
            case TextAnchor.MiddleLeft:
                t.alignment = TextAlignmentOptions.Left;
                break;
            case TextAnchor.MiddleCenter:
                t.alignment = TextAlignmentOptions.Center;
                break;
            case TextAnchor.MiddleRight:
                t.alignment = TextAlignmentOptions.Right;
                break;
            case TextAnchor.LowerLeft:
                t.alignment = TextAlignmentOptions.BottomLeft;
                break;
            case TextAnchor.LowerCenter:
                t.alignment = TextAlignmentOptions.Bottom;
                break;
            case TextAnchor.LowerRight:
                t.alignment = TextAlignmentOptions.BottomRight;
                break;
        }
    }
}

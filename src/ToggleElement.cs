/*
 * Makes a toggle act as an expandable block. Turning it on animates the height of the element and
 * its MiddleBlock child from their current value up to 700, and turning it off animates it back to
 * 140. While isLocked is set, the toggle is forced back off, and SetBlockColor tints the upper and
 * lower blocks gray instead of yellow. The tint changes only when SetBlockColor runs, which
 * happens in Start and in OnEnabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ToggleElement : MonoBehaviour {


    #region fields & properties
    private Toggle toggleComponent;
    private Text labelText;

    private RectTransform rectTransform;
    private LayoutElement layout;
    private LayoutElement midBlockLayout;

    /// <summary>
    /// Heights in layout units: 700 when expanded and 140 when collapsed.
    /// </summary>
    private const int elementMaxHeight = 700;
    private const int elementMinHeight = 140;

    /// <summary>
    /// Awake resets this to false, so a value set in the Inspector is overwritten on load.
    /// </summary>
    public bool isLocked;
    #endregion

    #region Main Methods

    public void Awake()
    {
        toggleComponent = this.GetComponent<Toggle>();
        toggleComponent.onValueChanged.AddListener(OnValueChanged);

        layout = this.GetComponent<LayoutElement>();
        layout.minHeight = elementMinHeight;

        // Expects a direct child named MiddleBlock that has a LayoutElement.
        midBlockLayout = this.transform.FindChild("MiddleBlock").GetComponent<LayoutElement>();
        midBlockLayout.minHeight = elementMinHeight;

        isLocked = false;
    }

    public void Start()
    {
        SetBlockColor();
    }

    public void OnEnabled()
    {
        SetBlockColor();
    }

    public void SetBlockColor()
    {
        var blockColor = isLocked ? Color.gray : Color.yellow;

        transform.FindChild("MiddleBlock/UpperBlock").GetComponent<Image>().color = blockColor;
        transform.FindChild("MiddleBlock/LowerBlock").GetComponent<Image>().color = blockColor;
    }

    void OnValueChanged(bool state)
    {
        if(isLocked)
        {
            // Setting isOn back to false raises onValueChanged again only if the value actually
            // changes, and then it lands here once more without looping.
            toggleComponent.isOn = false;
        }
        else if(state)
        {
            // The animation starts from the current height, so reversing partway through continues
            // from where the block is.
            StartCoroutine(this.BoxHeightChangeWithAnim(midBlockLayout.minHeight, elementMaxHeight, 0.3f));
        }
        else
        {
            StartCoroutine(this.BoxHeightChangeWithAnim(midBlockLayout.minHeight, elementMinHeight, 0.3f));
        }
    }

    IEnumerator BoxHeightChangeWithAnim(float from, float to, float duration)
    {
        float internalTimer = 0;

        // A zero duration exits at once and never sets the final height.
        if (duration == 0)
        {
            yield break;
        }

        while (internalTimer < duration)
        {
            // The weight falls from 1 to 0, so the height moves from from to to. With duration 0.3
            // and a timer of 0.15, the weight is 0.5, which is halfway.
            midBlockLayout.minHeight = Mathf.Lerp(to, from, (duration - internalTimer) / duration);
            layout.minHeight = midBlockLayout.minHeight;
            yield return null;

            internalTimer += Time.deltaTime;
        }

        // Snaps to the exact target, since the last frame's weight is rarely exactly 0.
        midBlockLayout.minHeight = to;
        layout.minHeight = midBlockLayout.minHeight;
    }
    #endregion

}

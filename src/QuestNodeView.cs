/*
 * View for one quest node: ImgNode and FxGain find their child by name on first access and cache
 * it, returning null if the child is absent. AfterBind marks the view model's binding finished;
 * after that, IsActive toggles the GameObject, and IsGained sets the node image's alpha to 1 with
 * the gain effect shown, or to 0.5 with it hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestNodeView : QuestNodeViewBase
{
    private Image _imgNode;
    public Image ImgNode
    {
        get
        {
            if (_imgNode == null)
            {
                Transform containTransform = this.transform.Find("ImgQuestNode");
                if (containTransform != null)
                {
                    _imgNode = containTransform.GetComponent<Image>();
                }
            }
            return _imgNode;
        }
    }

    private ParticleSystem _fxGain;
    public ParticleSystem FxGain
    {
        get
        {
            if (_fxGain == null)
            {
                Transform containTransform = this.transform.Find("Fx_ClearStone");
                if (containTransform != null)
                {
                    _fxGain = containTransform.GetComponent<ParticleSystem>();
                }
            }
            return _fxGain;
        }
    }

    public override void AfterBind()
    {
        base.AfterBind();

        QuestNode.IsUFrameBindingFinished = true;
    }
    public override void IsActiveChanged(bool value)
    {

        // Both change handlers ignore values until AfterBind has set this flag.
        if (!QuestNode.IsUFrameBindingFinished) { return; }

        this.gameObject.SetActive(value);
    }

    public override void IsGainedChanged(bool value)
    {

        if (!QuestNode.IsUFrameBindingFinished) { return; }

        if (ImgNode != null)
        {
            if (value)
            {
                // Only alpha changes; the color channels are read from the cached field, which the
                // ImgNode check above has already filled.
                ImgNode.color = new Color(_imgNode.color.r, _imgNode.color.g, _imgNode.color.b, 1);
                FxGain.gameObject.SetActive(true);
            }
            else
            {
                ImgNode.color = new Color(_imgNode.color.r, _imgNode.color.g, _imgNode.color.b, 0.5f);
                FxGain.gameObject.SetActive(false);
            }
        }
    }
}

using System.Collections;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;

/// <summary>
/// NPC view: joins its trigger boxes (touch events and auto gossip) once it is set up, keeps the
/// actor's Status in Lua in step with its own, shows its localized name, and places its trigger box,
/// trigger icon and bark UI around its body as the player's view does.
/// </summary>
public class OZNPCView : OZNPCViewBase
{
    private OZNPCTriggerBoxVC _ozNPCTriggerBoxVC;
    private OZNPCAutoGossipTriggerBoxVC _ozNPCAutoGossipTriggerBoxVC;

    public override void Awake()
    {
        base.Awake();
        // Both trigger boxes sit on children (they look up their parent for the speaker and icon).
        _ozNPCTriggerBoxVC = GetComponentInChildren<OZNPCTriggerBoxVC>(true);
        _ozNPCAutoGossipTriggerBoxVC = GetComponentInChildren<OZNPCAutoGossipTriggerBoxVC>(true);
        if (_TextName == null)
        {
            var trTextName = transform.Find("NameUI/TextName");
            if (trTextName != null)
                _TextName = trTextName.GetComponent<TextMeshProUGUI>();
        }
    }

    protected override void SetupViewComponent()
    {
        base.SetupViewComponent();
        if (_ozNPCTriggerBoxVC != null)
            _ozNPCTriggerBoxVC.Initialize();
        // The auto gossip box shows the name label, so it needs one.
        if (_ozNPCAutoGossipTriggerBoxVC != null && OZNPC.TextName != null)
            _ozNPCAutoGossipTriggerBoxVC.Initialize();
    }

    protected override void SetupOverrideActorName()
    {
        base.SetupOverrideActorName();
        OZNPC.LocalizedName = DialogueLua.GetLocalizedActorField(OZNPC.Name, "Name").AsString;
        if (_overrideActorName != null)
        {
            _overrideActorName.internalName = OZNPC.Name;
            _overrideActorName.overrideName = OZNPC.LocalizedName;
        }
        if (OZNPC.TextName != null)
            OZNPC.TextName.text = OZNPC.LocalizedName;
    }

    /// <summary>
    /// The status is written back to the actor, and once set up the body of the new status is
    /// loaded ("Name_(status-1)"); Status_0 fades the NPC out.
    /// </summary>
    public override void ObjectStatusChanged(ObjectStatus value)
    {
        base.ObjectStatusChanged(value);
        if (!OZNPC.IsUFrameBindingFinished)
            return;
        DialogueLua.SetActorField(OZNPC.Name, "Status", value.ToString());
        if (!_isInitialized)
            return;
        if (value == ObjectStatus.Status_0)
            StartCoroutine(FadeOut(false));
        else
            SetupCharacter(OZNPC.Name + "_" + ((int)value - 1));
    }

    protected override IEnumerator SetupTriggerIconAndTriggerBoxAndGossipUI()
    {
        yield return null;   // Wait until body assigned
        if (body == null)
            yield break;
        Renderer bodyRenderer = body.GetComponent<Renderer>();
        if (bodyRenderer == null)
            yield break;
        Bounds bounds = bodyRenderer.bounds;

        if (_ozNPCTriggerBoxVC != null && _ozNPCTriggerBoxVC.boxCollider2D != null)
        {
            var box = _ozNPCTriggerBoxVC.boxCollider2D;
            bool didSetFlag = TriggerBoxOffsetInfo.Apply(box, _ozNPCTriggerBoxVC.triggerBoxOffsetInfos, OZNPC.ObjectStatus);
            if (!didSetFlag)
            {
                // Around the feet: the lower part of the body, at least the minimum box.
                box.transform.rotation = Quaternion.Euler(Vector3.zero);
                Vector3 local = bounds.center - box.transform.position;
                float sizeY = bounds.size.y * 0.39999998f;
                box.offset = new Vector2(local.x, local.y - sizeY / 2);
                box.size = new Vector2(Mathf.Max(bounds.size.x * TRIGGER_BOX_SIZE_OFFSET_X_DAMPING_PERCENT, TRIGGER_BOX_SIZE_X_MIN), Mathf.Max(bounds.size.y * TRIGGER_BOX_SIZE_OFFSET_Y_DAMPING_PERCENT, TRIGGER_BOX_SIZE_Y_MIN));
            }
        }

        if (_trTriggerIcon != null)
        {
            bool didSetIcon = false;
            TriggerIconVC triggerIconVC = _trTriggerIcon.GetComponent<TriggerIconVC>();
            if (triggerIconVC != null && triggerIconVC.TriggerIconOffsetInfos != null)
            {
                for (int i = 0; i < triggerIconVC.TriggerIconOffsetInfos.Length; i++)
                {
                    if (triggerIconVC.TriggerIconOffsetInfos[i].objStatus == OZNPC.ObjectStatus)
                    {
                        _trTriggerIcon.localPosition = new Vector3(triggerIconVC.TriggerIconOffsetInfos[i].offSetX, triggerIconVC.TriggerIconOffsetInfos[i].offSetY, _trTriggerIcon.localPosition.z);
                        didSetIcon = true;
                        break;
                    }
                }
            }
            if (!didSetIcon)
                _trTriggerIcon.position = new Vector3(bounds.center.x, bounds.center.y + bounds.extents.y + TRIGGER_ICON_OFFSET, _trTriggerIcon.position.z);
        }

        RectTransform rtGossipUI = transform.Find("BarkUI") as RectTransform;
        if (rtGossipUI != null)
            rtGossipUI.position = new Vector3(bounds.center.x + bounds.extents.x * 0.85f, bounds.center.y + bounds.extents.y * TRIGGER_BOX_SIZE_OFFSET_Y_DAMPING_PERCENT, rtGossipUI.position.z);
    }

    public override void ResetObject()
    {
        base.ResetObject();

        // The trigger box forgets the player and its event list, so the next use checks them again.
        if (_ozNPCTriggerBoxVC != null)
            _ozNPCTriggerBoxVC.Reset();

        // A pooled NPC goes back to the "NPC" pool it came from, as the player goes back to its own.
        if (_isObjectPoolObj)
            ObjectPoolingManager.Instance.PushToObjectPool("NPC", gameObject, OZNPC.Name);
    }
}

using UnityEngine;

/// <summary>
/// Gold box view: once set up it places its icon, trigger box and collider and joins its trigger
/// box. Taking the box sets Status_0 (OZGoldBoxTriggerBoxVC.GetGold): BaseItemView writes it to the
/// actor in Lua, so a taken box stays taken, and fades the box out.
/// </summary>
public class OZGoldBoxView : OZGoldBoxViewBase
{
    private OZGoldBoxTriggerBoxVC _trigger;

    public override void Awake()
    {
        base.Awake();
        // The trigger box sits on the "TriggerBox" child; it finds this view as its parent.
        _trigger = GetComponentInChildren<OZGoldBoxTriggerBoxVC>(true);
    }

    protected override void SetupViewComponent()
    {
        base.SetupViewComponent();
        SetupItem();
        if (_trigger != null)
            _trigger.Initialize();
    }

    /// <summary>
    /// The offset entry matching the current status places the trigger box; without one the box
    /// keeps what its layout gives.
    /// </summary>
    protected override void SetupTriggerBox()
    {
        base.SetupTriggerBox();
        if (_trigger != null)
            TriggerBoxOffsetInfo.Apply(_trigger.boxCollider2D, _trigger.triggerBoxOffsetInfos, OZGoldBox.ObjectStatus);
    }
}

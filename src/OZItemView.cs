using UnityEngine;

/// <summary>
/// Item view: once set up it places its icon, trigger box and collider (BaseItemView.SetupItem)
/// and joins its trigger box; BaseItemView keeps its status in step with the actor's in Lua.
/// </summary>
public class OZItemView : OZItemViewBase
{
    private OZItemTriggerBoxVC _trigger;

    public override void Awake()
    {
        base.Awake();
        // The trigger box sits on the "TriggerBox" child; it finds this view as its parent.
        _trigger = GetComponentInChildren<OZItemTriggerBoxVC>(true);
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
            TriggerBoxOffsetInfo.Apply(_trigger.boxCollider2D, _trigger.triggerBoxOffsetInfos, OZItem.ObjectStatus);
    }
}

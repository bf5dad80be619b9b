using UnityEngine;

/// <summary>
/// Action tile view: once set up it joins its trigger box, which starts the tile's event (quest,
/// tutorial or direction) when the player walks onto it.
/// </summary>
public class OZActionTileView : OZActionTileViewBase
{
    private OZActionTileTriggerBoxVC _ozActionTileTriggerBoxVC;

    public override void Awake()
    {
        base.Awake();
        _ozActionTileTriggerBoxVC = GetComponentInChildren<OZActionTileTriggerBoxVC>(true);
    }

    protected override void SetupViewComponent()
    {
        base.SetupViewComponent();
        if (_ozActionTileTriggerBoxVC != null)
            _ozActionTileTriggerBoxVC.Initialize();
    }
}

/*
 * Shows a confirmation window when a collider staying in the trigger is within 0.6 units of the
 * parent OZTeleportView and the teleport is unlocked, once per entry. Confirming stops the player
 * and copies the target's IsoObject position onto the player.
 */
using UnityEngine;

using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;

using GameDataEditor;
using Pathfinding;
using SmoothMoves;


public class OZTeleportTriggerBoxVC : OZTeleportTriggerBoxVCBase
{
    const float _operatingDistance = 0.6f;

    OZTeleportView _ozTeleportView;
    public OZTeleportView ozTeleportView
    {
        get
        {
            if (_ozTeleportView == null)
            {
                _ozTeleportView = transform.GetComponentInParent<OZTeleportView>();
            }

            return _ozTeleportView;
        }
    }

    bool isTeleportUsed;

    public override void Awake()
    {
        base.Awake();

        View = transform.GetComponentInParent<OZTeleportView>();
        if (View == null)
        {
            Debug.LogError(string.Format("Could not find OZTeleportView in parent"));
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Every entry re-arms the popup, regardless of game status.
        isTeleportUsed = false;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (isTeleportUsed == false && OZTeleport.IsLocked == false)
        {
            float distanceBetweenPlayerAndPortal = Vector2.Distance(col.transform.parent.position, ozTeleportView.transform.position);
            // Inclusive here, so a distance of exactly 0.6 still shows the popup.
            if (distanceBetweenPlayerAndPortal <= _operatingDistance)
            {
                ShowTeleportPopup();
                isTeleportUsed = true;
            }
        }
    }


    void ShowTeleportPopup()
    {
        // Publishes through the kernel's global aggregator rather than through the view.
        var eventAggregator = uFrameKernel.EventAggregator;

        eventAggregator.Publish(new ShowOXWindowPortalCommand()
        {
            Footer = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Teleport_Desc),
            OkCallback = MovePlayerToTarget
        });

    }

    void MovePlayerToTarget()
    {
        OZTools.Player.StopMove();
        // Requires View to be an OZTeleportView whose Target has an IsoObject component.
        OZTools.Player.IsoObject.Position = (View as OZTeleportView).Target.GetComponent<IsoObject>().Position;
    }

}

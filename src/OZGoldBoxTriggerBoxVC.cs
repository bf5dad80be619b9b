/*
 * Keeps a gold box in a shared list of targets the player is standing in, using Add and Remove
 * commands published through the parent OZGoldBoxView. When the closest-target event names this
 * box, GetGold is registered as the action button handler, and that handler sets the box's object
 * status. The box is added again when game status returns to Normal while the player is still
 * inside. It is removed when the player leaves or when the component is disabled with the player
 * inside. Initialize gates adding on entry, but not removing.
 */
using UnityEngine;
using MonsterLove.StateMachine;
using static MMTools;
using UniRx;
using uFrame.Kernel;

public class OZGoldBoxTriggerBoxVC : OZGoldBoxTriggerBoxVCBase {
    public TriggerBoxOffsetInfo[] triggerBoxOffsetInfos;

    [HideInInspector]
    public BoxCollider2D boxCollider2D;

    private bool _isPlayerInTriggerBox;
    private bool _isInitialized;
    private bool _isClosestTarget;

    void OnDisable() {
        // Disabling does not fire OnTriggerExit2D, so the box is removed here to keep the list
        // from holding it.
        if (_isPlayerInTriggerBox) {
            (View as OZGoldBoxView).Publish(new RemoveTargetInTriggerBoxListCommand { target = (View as OZGoldBoxView).gameObject });
        }
    }

    public override void Awake() {
        base.Awake();
        View = transform.GetComponentInParent<OZGoldBoxView>();
        if (View == null) {
            Trace.Error("Could not find OZGoldBoxView in parent");
        }
        // A BoxCollider2D is made sure to exist, since detection relies on the 2D trigger
        // callbacks.
        boxCollider2D = transform.GetOrAddComponent<BoxCollider2D>();
    }

    public void Initialize() {
        if (!_isInitialized) {
            SubscribeEvent();
            _isInitialized = true;
        }
    }
    
    void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("PlayerTriggerBox")) {
            _isPlayerInTriggerBox = true;
        }

        if (!_isInitialized) {
            return;
        }

        // Outside Normal status the box is not added on entry. The GameStatusChangedEvent
        // subscription adds it later if the player is still inside.
        if (GameManager.GameStatus == GameStatus.Normal && _isPlayerInTriggerBox) {
            (View as OZGoldBoxView).Publish(new AddTargetInTriggerBoxListCommand { target = (View as OZGoldBoxView).gameObject });
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        // Removal is published whether or not Initialize has run.
        if (col.CompareTag("PlayerTriggerBox")) {
            _isPlayerInTriggerBox = false;
            (View as OZGoldBoxView).Publish(new RemoveTargetInTriggerBoxListCommand { target = (View as OZGoldBoxView).gameObject });
        }
    }

    private void SubscribeEvent() {
        (View as OZGoldBoxView).OnEvent<GameStatusChangedEvent>()
                     .Where(a => (View as OZGoldBoxView).isObjectInUse && _isPlayerInTriggerBox && a.Status == GameStatus.Normal)
                     .Subscribe(_ => (View as OZGoldBoxView).Publish(new AddTargetInTriggerBoxListCommand { target = (View as OZGoldBoxView).gameObject }))
                     .DisposeWith(View as OZGoldBoxView);

        (View as OZGoldBoxView).OnEvent<ClosestTargetInTriggerBoxChangedEvent>()
                     .Where(_ => (View as OZGoldBoxView).isObjectInUse && _isPlayerInTriggerBox)
                     .Subscribe(a => {
                        // When this box is not the closest target, only the flag is cleared, and
                        // no handler is registered here.
                        _isClosestTarget = a.target == (View as OZGoldBoxView).gameObject;
                        if (_isClosestTarget) {
                            (View as OZGoldBoxView).Publish(new RegisterActionButtonEventCommand { ActionEvent = () => GetGold() });
                        }
                     })
                     .DisposeWith(View as OZGoldBoxView);
    }

    /// <summary>
    /// Only the presence flag is cleared. No removal command is published, unlike OnTriggerExit2D.
    /// </summary>
    private void Reset() {
        _isPlayerInTriggerBox = false;
    }

    private void GetGold() {
        OZGoldBox.ExecuteSetObjectStatus(ObjectStatus.Status_0);
    }
}

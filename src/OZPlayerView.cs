/*
 * Drives the player character's view. It copies model changes (status, character type, speed) into
 * Dialogue System actor fields and the navigation agent, rebuilds the body when the status
 * changes, and locks or unlocks player control in response to game-status, level and tutorial
 * events. A quest can queue a status with ChangeStatusAfterQuest; the queued status waits in a
 * field until an Event status is popped. While the player is enabled, the main camera's
 * AudioListener is switched off. After the body is built, a coroutine sizes the trigger box and
 * places the bark UI from the skinned mesh bounds.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolyNavAgent))]
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(Selector))]
public class OZPlayerView : OZPlayerViewBase
{
    private Transform _transform;
    private OZPlayerTouchControllerVC _ozPlayerTouchControllerVC;
    private OZPlayerAutoGossipVC _ozPlayerAugoGossipVC;
    private OZPlayerTriggerBoxVC _ozPlayerTriggerBoxVC;
    /// <summary>
    /// Status queued by ChangeStatusAfterQuest and applied when an Event status is popped;
    /// ObjectStatus.None means nothing is queued.
    /// </summary>
    private ObjectStatus _statusShouldChangeAfterQuest;

    #region Unity LifeCycle
    protected override void OnEnable()
    {
        base.OnEnable();

        // The main camera's AudioListener is off while this player is enabled and back on when it
        // is disabled; if there is no tagged camera, Camera or listener, nothing changes.
        SetCameraListener(false);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        SetCameraListener(true);
    }

    public override void Awake()
    {
        base.Awake();

        // Makes sure the object carries the Player tag even when it was not set on the object
        // itself.
        if (!CompareTag("Player"))
            tag = "Player";

        _transform = transform;
        _ozPlayerTouchControllerVC = GetComponent<OZPlayerTouchControllerVC>();
        _ozPlayerAugoGossipVC = GetComponent<OZPlayerAutoGossipVC>();
        // _trTriggerBox is inherited and must already be assigned here, or this lookup throws.
        _ozPlayerTriggerBoxVC = _trTriggerBox.GetComponent<OZPlayerTriggerBoxVC>();
    }
    #endregion

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        this.OnEvent<TutorialStartEvent>().Subscribe(OnTutorialStartEventHandler).DisposeWith(this);
        this.OnEvent<TutorialEndEvent>().Subscribe(OnTutorialEndEventHandler).DisposeWith(this);
    }

    #region AccessOverride
    public override void ObjectStatusChanged(ObjectStatus value)
    {
        base.ObjectStatusChanged(value);

        // Before uFrame binding finishes, the change is ignored completely, so no Lua field is
        // written.
        if (!OZPlayer.IsUFrameBindingFinished)
            return;

        DialogueLua.SetActorField(OZPlayer.NameInOz, "Status", value.ToString());

        // The Lua field is written even before initialization; only the visual change waits for
        // _isInitialized.
        if (!_isInitialized)
            return;

        // Status_0 fades the character out. Any other status loads a body named NameInOz + "_" +
        // (enum integer − 1); for example, an integer of 2 with NameInOz "X" gives "X_1".
        if (value == ObjectStatus.Status_0)
        {
            StartCoroutine(FadeOut(false));
        }
        else
        {
            SetupCharacter(OZPlayer.NameInOz + "_" + ((int)value - 1));
        }
    }

    public override void CharacterTypeChanged(OZFellowName value)
    {
        if (!OZPlayer.IsUFrameBindingFinished)
            return;

        // NameInOz is updated before the Lua reads so that everything after it sees the new actor;
        // Status, Speed and ObjectType are then copied from that actor's Lua fields into the
        // model.
        var nameInOz = value.ToString();
        DialogueLua.SetActorField("Player", "CharacterType", nameInOz);

        OZPlayer.NameInOz = nameInOz;
        OZPlayer.ObjectStatus = DialogueLua.GetActorField(nameInOz, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
        OZPlayer.Speed = DialogueLua.GetActorField(nameInOz, "Speed").AsFloat;
        OZPlayer.ObjectType = DialogueLua.GetActorField(nameInOz, "ObjectType").AsString.ConvertStringToEnum<MMObjectType>();
        SetupOverrideActorName();
    }

    public override void SpeedChanged(float speed)
    {
        base.SpeedChanged(speed);

        if (!OZPlayer.IsUFrameBindingFinished)
            return;

        // The speed becomes the PolyNav agent's maxSpeed, but only when an agent exists.
        if (_polyNav != null)
            _polyNav.maxSpeed = speed;
    }

    public override void StopMove()
    {
        base.StopMove();

        // Also hides the touch pointer shown by the touch controller.
        _ozPlayerTouchControllerVC.CloseTouchPointerUI();
    }

    public override void SwapCharacter(SwapCharacterInfo dest)
    {
        base.SwapCharacter(dest);

        // Takes over the body described by dest: its iso position, and its body transform
        // reparented under this player with worldPositionStays false. The cached
        // CharacterAutoAction and BoneAnimation are then read again from the new body.
        IsoObject.Position = dest.isoPosition;
        body = dest.body;
        body.SetParent(_transform, false);
        bodyType = dest.bodyType;
        curDressName = dest.dressName;
        characterAutoAction = body.GetComponent<CharacterAutoAction>();
        _boneAni = body.GetComponent<SmoothMoves.BoneAnimation>();
    }

    public void ChangeStatusAfterQuest(ObjectStatus status)
    {
        // Writes the new status to Lua right away but holds back the model change;
        // ApplyStatusChangeAfterQuest applies it when an Event status pops.
        DialogueLua.SetActorField(OZPlayer.NameInOz, "Status", status);
        _statusShouldChangeAfterQuest = status;
    }
    #endregion

    protected override void SetupViewComponent()
    {
        base.SetupViewComponent();

        // Both Initialize calls rely on the components cached in Awake.
        _ozPlayerTriggerBoxVC.Initialize();
        _ozPlayerAugoGossipVC.Initialize();
    }

    protected override void SetupBody(GameDataEditor.GDEGame_ObjectStatusDataData gdeData)
    {
        base.SetupBody(gdeData);
        
        // Removes the PolyNavObstacle and PolygonCollider2D from the player's body; Destroy takes
        // effect at the end of the frame.
        Destroy( body.GetComponent<PolyNavObstacle>());
        Destroy( body.GetComponent<PolygonCollider2D>());
    }

    protected override void SetupOverrideActorName()
    {
        base.SetupOverrideActorName();

        if (_overrideActorName == null)
            return;

        // internalName is set to the model's Name, and the displayed name is the localized Name
        // field of the actor that matches CharacterType; that name is also cached on the model as
        // LocalizedName.
        _overrideActorName.internalName = OZPlayer.Name;
        _overrideActorName.overrideName = DialogueLua.GetLocalizedActorField(OZPlayer.CharacterType.ToString(), "Name").AsString;
        OZPlayer.LocalizedName = _overrideActorName.overrideName;
    }

    protected override IEnumerator SetupTriggerIconAndTriggerBoxAndGossipUI()
    {
        yield return null;   // Wait until body assigned

        RectTransform rtGossipUI = _transform.Find("BarkUI") as RectTransform;
        SkinnedMeshRenderer smr = body.GetComponent<SkinnedMeshRenderer>();
        // updateWhenOffscreen is turned on so the mesh bounds are recalculated even off-screen,
        // and one frame passes before the bounds are read; it is turned off again at the end.
        smr.updateWhenOffscreen = true;
        yield return null;
        
        if (_trTriggerBox != null)
        {
            bool didSetFlag = false;
            // Uses the first offset entry whose objStatus matches the current status; if the table
            // is missing or empty, or nothing matches, a default box is built from the body.
            if (OZPlayerTriggerBoxVC.triggerBoxOffsetInfos != null && OZPlayerTriggerBoxVC.triggerBoxOffsetInfos.Length > 0)
            {
                for (int i = 0; i < OZPlayerTriggerBoxVC.triggerBoxOffsetInfos.Length; i++)
                {
                    if (OZPlayerTriggerBoxVC.triggerBoxOffsetInfos[i].objStatus == OZPlayer.ObjectStatus)
                    {
                        OZPlayerTriggerBoxVC.boxCollider2D.offset = OZPlayerTriggerBoxVC.triggerBoxOffsetInfos[i].offset;
                        OZPlayerTriggerBoxVC.boxCollider2D.size = OZPlayerTriggerBoxVC.triggerBoxOffsetInfos[i].size;
                        OZPlayerTriggerBoxVC.boxCollider2D.transform.rotation = Quaternion.Euler(OZPlayerTriggerBoxVC.triggerBoxOffsetInfos[i].rotation);

                        didSetFlag = true;
                        break;
                    }
                }
            }

            if (!didSetFlag)
            {
                // A temporary BoxCollider2D is added to the body to get Unity's default offset and
                // size for it, and these are then adjusted. With a fitted height of 5, the offset
                // y drops by (5 × 0.39999998) / 2 ≈ 1. The width is at least 2, and the height is
                // the fitted height times the damping constant, at least TRIGGER_BOX_SIZE_Y_MIN.
                BoxCollider2D tmpBoxCollider2D = body.gameObject.AddComponent<BoxCollider2D>();
                OZPlayerTriggerBoxVC.boxCollider2D.transform.rotation = Quaternion.Euler(Vector3.zero);
                OZPlayerTriggerBoxVC.boxCollider2D.offset = tmpBoxCollider2D.offset;
                OZPlayerTriggerBoxVC.boxCollider2D.size = tmpBoxCollider2D.size;

                float tmpSizeY = tmpBoxCollider2D.size.y * 0.39999998f;
                OZPlayerTriggerBoxVC.boxCollider2D.offset = new Vector2(OZPlayerTriggerBoxVC.boxCollider2D.offset.x, OZPlayerTriggerBoxVC.boxCollider2D.offset.y - tmpSizeY / 2);
                OZPlayerTriggerBoxVC.boxCollider2D.size = new Vector2(Mathf.Max(OZPlayerTriggerBoxVC.boxCollider2D.size.x * 1f, 2f), Mathf.Max(OZPlayerTriggerBoxVC.boxCollider2D.size.y * TRIGGER_BOX_SIZE_OFFSET_Y_DAMPING_PERCENT, TRIGGER_BOX_SIZE_Y_MIN));
                // The temporary collider is removed once its values have been copied.
                Destroy(tmpBoxCollider2D);
            }
        }

        // Places the bark UI 0.85 of the horizontal extent to the right of the mesh centre, and
        // above the centre by the damping fraction of the vertical extent; its own z is kept.
        if (rtGossipUI != null)
            rtGossipUI.position = new Vector3(smr.bounds.center.x + smr.bounds.extents.x * 0.85f, smr.bounds.center.y + smr.bounds.extents.y * TRIGGER_BOX_SIZE_OFFSET_Y_DAMPING_PERCENT,rtGossipUI.position.z);

        smr.updateWhenOffscreen = false;
    }

    private void SetCameraListener(bool active)
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");
        if (camera == null)
            return;

        Camera cameraComponent = camera.GetComponent<Camera>();
        if (cameraComponent == null)
            return;

        AudioListener audioListener = cameraComponent.GetComponent<AudioListener>();
        if (audioListener == null)
            return;

        audioListener.enabled = active;
    }

    private void ApplyStatusChangeAfterQuest()
    {
        // Applies the queued status once, with effect, then resets it to None so a later pop does
        // nothing.
        if (_statusShouldChangeAfterQuest != ObjectStatus.None)
        {
            OZPlayer.ExecuteSetObjectStatusWithEffect(_statusShouldChangeAfterQuest);
            _statusShouldChangeAfterQuest = ObjectStatus.None;
        }
    }

    #region Event
    public override void OnGameStatusNormalChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusNormalChanged(data);

        // Control is unlocked when an Event status is popped or when leaving Popup by any change
        // type; the queued status is applied only on the Event pop.
        if ((data.ChangeType == GameStatusChangeType.Pop && data.PrevStatus == GameStatus.Event) ||
            (data.PrevStatus == GameStatus.Popup))
        {
            OZPlayer.BlockControl = false;
        }

        if (data.ChangeType == GameStatusChangeType.Pop && data.PrevStatus == GameStatus.Event)
        {
            ApplyStatusChangeAfterQuest();
        }
    }

    public override void OnGameStatusEventChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusEventChanged(data);

        // Entering Event stops movement before locking control.
        StopMove();
        OZPlayer.BlockControl = true;
    }

    public override void OnGameStatusPopupChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusPopupChanged(data);

        // Entering Popup also stops movement before locking control.
        StopMove();
        OZPlayer.BlockControl = true;
    }

    public override void OnGameStatusMiniGameChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusMiniGameChanged(data);

        // Entering a mini game unlocks control.
        OZPlayer.BlockControl = false;
    }

    public override void OnLevelStartReadyEventHandler(LevelStartReadyEvent data)
    {
        base.OnLevelStartReadyEventHandler(data);

        // Control is unlocked at the end of level-start preparation, unless an Event is running,
        // in which case the lock stays.
        if (data.State == LevelStartReadyEventState.End && (MMTools.GameManager.GameStatus != GameStatus.Event))
        {
            OZPlayer.BlockControl = false;
        }
    }

    public override void OnLevelEndReadyEventHandler(LevelEndReadyEvent data)
    {
        base.OnLevelEndReadyEventHandler(data);

        if (data.State == LevelEndReadyEventState.Start)
        {
            // When level-end preparation starts, movement stops and control is locked.
            StopMove();
            OZPlayer.BlockControl = true;
        }
    }

    public void OnTutorialStartEventHandler(TutorialStartEvent data)
    {
        // Tutorials use the separate ForceBlockControl flag, which the game-status handlers here
        // never touch.
        OZPlayer.ForceBlockControl = true;
    }

    public void OnTutorialEndEventHandler(TutorialEndEvent data)
    {
        OZPlayer.ForceBlockControl = false;
    }
    #endregion

    public override void ResetObject()
    {
        base.ResetObject();

        // After the base reset, this object is returned to the pool under the Player key and tag.
        ObjectPoolingManager.Instance.PushToObjectPool("Player", gameObject, "Player");
    }
}

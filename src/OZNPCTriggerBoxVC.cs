/*
 * Shows an NPC's interaction icon and offers the NPC as a player target while the player's trigger
 * box overlaps this one, the game status is Normal, and a valid event exists. Collision callbacks
 * keep the player-presence flag. Initialize subscribes to the view's events once and then runs the
 * icon and target checks. The list of events is built once and cached. The valid event is cached
 * separately, and game events clear it so the next check publishes FindValidEventCommand again.
 * Entering the Event status or a gossip bark removes the NPC from the target list, and returning
 * from them adds it back.
 */
using static MMTools;
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// NPC 와 상호작용을 위한 TriggerBox의 ViewController <br/>
/// Player의 TriggerBox 가 NPC의 TriggerBox 에 접촉하고 GameStatus가 Normal이며 유효한 이벤트가 있으면 <br/>
/// NPC의 GameObject를 TargetList에 추가하고 TriggerIcon을 활성화 <br/>
/// Player의 TriggerBox가 NPC의 TriggerBox에서 벗어나면 GameObject를 TargetList에서 제거하고 <br/>
/// TriggerIcon의 active 를 false로 만든다 <br/>
/// </summary>

#region Variable Declaration
public class OZNPCTriggerBoxVC : OZNPCTriggerBoxVCBase, IEventTriggerBox
{
    public TriggerBoxOffsetInfo[] triggerBoxOffsetInfos;

    [HideInInspector]
    public BoxCollider2D boxCollider2D;

    private TriggerIconVC _triggerIconVC;
    private bool _isPlayerInTriggerBox;
    private bool _isInitialized;
    private bool _isTouchGossiping;

    /// <summary>
    /// Cache flags: the first is cleared only by Reset, the second also by
    /// ResetAtEventConditionChanged.
    /// </summary>
    private bool _isHasEventChecked;
    private bool _isHasValidEventChecked;

    /// <summary>
    /// Comma-joined conversation keys from GetAvailableEventList; an empty string means the NPC has
    /// no events.
    /// </summary>
    private string _availableEventList;

    public OZEventInfo ValidEventInfo { get; set; }
    private UnityAction _actionValidEvent;
    /// <summary>
    /// One sequential history reused for every gossip touch, so repeated touches step through the
    /// barks in order.
    /// </summary>
    private BarkHistory _gossipTouchBarkHistory = new BarkHistory(BarkOrder.Sequential);
    /// <summary>
    /// Passed to every icon call; set from ClosestTargetInTriggerBoxChangedEvent and cleared
    /// whenever the NPC leaves the target list.
    /// </summary>
    private bool _isClosestTarget;

    private OZNPCView _ozNPCView;

    #endregion

    #region Unity Life Cycle
    /// <summary>
    /// Withdraws the NPC from the player's target list if it is disabled while the player is still
    /// inside; the presence flag itself is left set.
    /// </summary>
    private void OnDisable()
    {
        if (_isPlayerInTriggerBox)
        {
            RemoveObjectToPlayerTriggerBoxList();
        }
    }

    /// <summary>
    /// Needs a sibling named "TriggerIcon" that has a TriggerIconVC; if Find returns null, the
    /// GetComponent call throws.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        View = transform.GetComponentInParent<OZNPCView>();
        _ozNPCView = View as OZNPCView;
        var triggerIcon = transform.parent.Find("TriggerIcon");
        _triggerIconVC = triggerIcon.GetComponent<TriggerIconVC>();
        boxCollider2D = transform.GetOrAddComponent<BoxCollider2D>();
    }
    #endregion

    /// <summary>
    /// The flag keeps repeated calls from stacking duplicate subscriptions, but the icon and
    /// target-list checks run on every call.
    /// </summary>
    public void Initialize()
    {
        if (!_isInitialized)
        {
            SubscribeEvent();
            _isInitialized = true;
        }

        CheckAndSetTriggerIconActive();
        CheckAndAddObjectToPlayerTriggerBoxList();
    }

    #region Subscribe Event
    private void SubscribeEvent()
    {
        // Every subscription is disposed together with the view, so it lives as long as the NPC
        // view and not this component.
        _ozNPCView.OnEvent<ResetAllDataEvent>()
                .Where(a => _ozNPCView.isObjectInUse && a.State == ResetAllDataEventState.Ready)
                .Subscribe(_ => { ResetAtEventConditionChanged(); }).DisposeWith(_ozNPCView);

        _ozNPCView.OnEvent<TutorialEndEvent>()
            .Subscribe(_ => { ResetAtEventConditionChanged(); }).DisposeWith(_ozNPCView);

        // The icon is re-evaluated on any return to Normal. The NPC is re-added only when coming
        // from Event, because the handler below removed it on entering Event.
        _ozNPCView.OnEvent<GameStatusChangedEvent>()
            .Where(a => _ozNPCView.isObjectInUse && _isPlayerInTriggerBox && a.Status == GameStatus.Normal)
            .Subscribe(a =>
            {
                CheckAndSetTriggerIconActive();
                if (a.PrevStatus == GameStatus.Event)
                {
                    CheckAndAddObjectToPlayerTriggerBoxList();
                }
            })
        .DisposeWith(_ozNPCView);

        _ozNPCView.OnEvent<GameStatusChangedEvent>()
        .Where(a => _ozNPCView.isObjectInUse && _isPlayerInTriggerBox && a.Status == GameStatus.Event)
        .Subscribe(_ =>
        {
            RemoveObjectToPlayerTriggerBoxList();
            _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
        })
        .DisposeWith(_ozNPCView);

        // Only some conversation endings clear the cached valid event: Quest and Direction
        // endings, or a Gallery ending whose CurEventTrigger variable names this NPC.
        _ozNPCView.OnEvent<ConversationEvent>()
        .Where(a =>
            a.State == ConversationEventState.End
            && _ozNPCView.isObjectInUse
            && (a.EventType == OZEventType.Quest ||
            a.EventType == OZEventType.Direction ||
            (a.EventType == OZEventType.Gallery && string.Equals(OZNPC.Name, DialogueLua.GetVariable("CurEventTrigger").AsString))))
        .Subscribe(_ =>
        {
            ResetAtEventConditionChanged();
        })
      .DisposeWith(_ozNPCView);

        _ozNPCView.OnEvent<ClosestTargetInTriggerBoxChangedEvent>()
        .Where(_ => _ozNPCView.isObjectInUse && _isPlayerInTriggerBox)
        .Subscribe(a =>
        {
            // Matched by GameObject name; a null target means no NPC is closest.
            _isClosestTarget = a.target != null && string.Equals(a.target.name, _ozNPCView.name);
            CheckAndSetTriggerIconActive();
        })
        .DisposeWith(_ozNPCView);

        // This subscription exists only in debug builds.
        if (Debug.isDebugBuild)
        {
            _ozNPCView.OnEvent<EventConditionDataChangedFromDebugEvent>()
                .Where(_ => _ozNPCView.isObjectInUse)
                .Subscribe(_ => { ResetAtEventConditionChanged(); })
                .DisposeWith(_ozNPCView);
        }

    }
    #endregion
    #region Normal Mode 일때의 상태
    /// <summary>
    /// Unlike ResetAtEventConditionChanged, this also forgets player presence and the cached event
    /// list, so GetAvailableEventList runs again on the next check.
    /// </summary>
    public void Reset()
    {
        _isPlayerInTriggerBox = false;
        _isHasEventChecked = false;
        ResetAtEventConditionChanged();
    }
    #endregion
    #region 트리거 박스 움직임 판단
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only the player's box sets the flag, but once initialized any collider entering reruns
        // the checks.
        if (col.CompareTag("PlayerTriggerBox"))
        {
            _isPlayerInTriggerBox = true;
        }
        // Presence is still recorded before Initialize, so its first checks can see a player who
        // is already inside.
        if (!_isInitialized) { return; }
        CheckAndSetTriggerIconActive();
        CheckAndAddObjectToPlayerTriggerBoxList();
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("PlayerTriggerBox"))
        {
            _isPlayerInTriggerBox = false;
            RemoveObjectToPlayerTriggerBoxList();
            _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
        }
    }
    /// <summary>
    /// Clearing the closest flag here keeps the icon from staying in its closest state after
    /// removal.
    /// </summary>
    private void RemoveObjectToPlayerTriggerBoxList()
    {
        _ozNPCView.Publish(new RemoveTargetInTriggerBoxListCommand { target = _ozNPCView.gameObject });
        _isClosestTarget = false;
    }
    #endregion

    #region Check Function
    private void CheckAndAddObjectToPlayerTriggerBoxList()
    {
        // All three conditions must hold; HasValidEvent may publish FindValidEventCommand as a
        // side effect.
        if (GameManager.GameStatus == GameStatus.Normal && _isPlayerInTriggerBox && HasValidEvent())
        {
            _ozNPCView.Publish(new AddTargetInTriggerBoxListCommand { target = _ozNPCView.gameObject });
        }
    }

    public void CheckAndSetTriggerIconActive()
    {

        if (CanShowTriggerIcon())
        {
            // The icon is set up again each time it is shown, so it always carries the current
            // event and action.
            _triggerIconVC.SetupTriggerIcon(ValidEventInfo, _actionValidEvent);
            _triggerIconVC.SetTriggerIconActive(true, _isClosestTarget);
        }
        else
        {
            _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
        }
    }

    private bool CanShowTriggerIcon()
    {
        // An active gossip bark hides the icon even when every other condition holds.
        if (_isPlayerInTriggerBox
            && GameManager.GameStatus == GameStatus.Normal
            && !_isTouchGossiping
            && HasValidEvent())
        {
            return true;
        }
        return false;
    }

    #endregion

    #region Has Valid Event ?
    private bool HasEvent()
    {
        if (!_isHasEventChecked)
        {
            _availableEventList = GetAvailableEventList();
            _isHasEventChecked = true;
        }
        return !string.IsNullOrEmpty(_availableEventList);
    }

    /// <summary>
    /// After publishing FindValidEventCommand with itself as Sender, it reads ValidEventInfo. It
    /// marks the result checked even when null, so a missing event is not queried again until a
    /// reset.
    /// </summary>
    public bool HasValidEvent()
    {
        if (HasEvent())
        {
            if (!_isHasValidEventChecked)
            {
                _ozNPCView.Publish(new FindValidEventCommand { AvailableEventList = _availableEventList, Sender = this });

                if (ValidEventInfo != null)
                {
                    SetValidEventAction(ValidEventInfo);
                    _triggerIconVC.SetupTriggerIcon(ValidEventInfo, _actionValidEvent);
                }
                _isHasValidEventChecked = true;
            }
        }
        else
        {
            // With no events at all, any stale valid event is cleared on every call.
            ValidEventInfo = null;
        }

        return ValidEventInfo != null;
    }

    private void ResetAtEventConditionChanged()
    {
        _isHasValidEventChecked = false;
        ValidEventInfo = null;
    }
    #endregion

    #region has available event list ?
    /// <summary>
    /// For an NPC named X that has Quest and GossipTouch conversations but no HaveGallery flag,
    /// this returns "Quest/X,GossipTouch/X".
    /// </summary>
    private string GetAvailableEventList()
    {
        List<string> availableEventList = new List<string>();
        var actor = DialogueManager.MasterDatabase.GetActor(OZNPC.Name);
        if (DialogueManager.MasterDatabase.GetConversation($"Quest/{OZNPC.Name}") != null) { availableEventList.Add($"Quest/{OZNPC.Name}"); }
        if (actor.LookupBool("HaveGallery")) { availableEventList.Add($"Gallery/{OZNPC.Name}"); }
        if (DialogueManager.MasterDatabase.GetConversation($"GossipTouch/{OZNPC.Name}") != null) { availableEventList.Add($"GossipTouch/{OZNPC.Name}"); }
        return string.Join(",", availableEventList.ToArray());
    }
    #endregion

    #region Event Action
    private void SetValidEventAction(OZEventInfo eventInfo)
    {
        // The lambda captures eventInfo, so the icon's action runs the event that was valid when
        // the action was built. It also turns the player toward this box.
        _actionValidEvent = () =>
        {
            StartCoroutine(OZTools.Player.LookAt(transform));
            StartEvent(eventInfo);
        };
    }

    private void StartEvent(OZEventInfo eventInfo)
    {
        // GossipTouch events become NPC barks that use the shared history; every other type goes
        // out as StartEventCommand.
        if (eventInfo.EventType == OZEventType.GossipTouch)
        {
            _ozNPCView.Publish(new StartNPCGossipCommand
            {
                eventName = eventInfo.Title,
                speaker = transform.parent,
                barkHistory = _gossipTouchBarkHistory
            });
        }
        else
        {
            _ozNPCView.Publish(new StartEventCommand { eventInfo = eventInfo });
        }
    }
    #endregion

    #region Bark Callback
    /// <summary>
    /// Only reacts when the player is inside: it marks gossiping, turns the NPC to the player, and
    /// removes the NPC from the target list, which hides the icon.
    /// </summary>
    private void OnBarkStart(Transform actor)
    {
        if (_isPlayerInTriggerBox)
        {
            _isTouchGossiping = true;
            StartCoroutine(_ozNPCView.LookAt(OZTools.Player.transform));
            RemoveObjectToPlayerTriggerBoxList();
            CheckAndSetTriggerIconActive();
        }
    }

    private void OnBarkEnd(Transform actor)
    {
        // The guard limits the restore to barks that OnBarkStart marked; it shows the icon and
        // adds the NPC back if the conditions still hold.
        if (_isTouchGossiping)
        {
            _isTouchGossiping = false;
            CheckAndSetTriggerIconActive();
            CheckAndAddObjectToPlayerTriggerBoxList();
        }
    }
    #endregion
}

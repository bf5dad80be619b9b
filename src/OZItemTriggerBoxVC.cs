/*
 * Shows and hides an item's interaction icon and registers the item as a candidate target while
 * the player's trigger box overlaps it. The item's list of conversation kinds is built once from
 * the dialogue database and cached. The valid event is then resolved through a
 * FindValidEventCommand and kept until a data reset, a matching conversation ending or a debug
 * condition change clears it. Trigger enter and exit, game status changes and closest-target
 * changes all lead into CheckAndSetTriggerIconActive and the add or remove target commands.
 * Choosing the icon runs a lambda that turns the player toward the item and starts the matching
 * event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using static MMTools;
using UniRx;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using DarkTonic.MasterAudio;
using System;
using PixelCrushers.DialogueSystem;
using uFrame.Kernel;

public class OZItemTriggerBoxVC : OZItemTriggerBoxVCBase, IEventTriggerBox
{
    public TriggerBoxOffsetInfo[] triggerBoxOffsetInfos;
    [HideInInspector]
    public BoxCollider2D boxCollider2D;
    private Transform _trParent;
    private Transform _triggerIcon;
    private TriggerIconVC _triggerIconVC;
    /// <summary>
    /// Set only by trigger enter and exit with a collider tagged PlayerTriggerBox; Reset clears it.
    /// </summary>
    private bool _isPlayerInTriggerBox = false;
    private bool _isInitialized = false;
    private bool _isObjectGossiping = false;
    /// <summary>
    /// Guards the one-time build of _availableEventList; only Reset clears it, so a condition
    /// change keeps the cached list and only re-resolves the valid event.
    /// </summary>
    private bool _isHasEventChecked = false;
    /// <summary>
    /// Records whether FindValidEventCommand has been sent; ResetAtEventConditionChanged clears it
    /// together with ValidEventInfo so the next HasValidEvent asks again.
    /// </summary>
    private bool _isHasValidEventChecked = false;
    private string _availableEventList;
    private UnityAction _actionValidEvent;
    /// <summary>
    /// True when the latest ClosestTargetInTriggerBoxChangedEvent named this item's game object; it
    /// is passed along to every SetTriggerIconActive call.
    /// </summary>
    private bool _isClosestTarget = false;
    public OZEventInfo ValidEventInfo { get; set; }
    /// <summary>
    /// Player-spoken and item-spoken gossip use separate sequential histories, so each keeps its
    /// own place in its sequence.
    /// </summary>
    private BarkHistory _objectGossipBarkHistory = new BarkHistory(BarkOrder.Sequence);
    private BarkHistory _gossipTouchBarkHistory = new BarkHistory(BarkOrder.Sequence);
    private OZItemView _ozItemView;

    /// <summary>
    /// Withdraws the item from the player's target list if it is disabled while the player still
    /// overlaps it.
    /// </summary>
    private void OnDisable()
    {
        if (_isPlayerInTriggerBox)
        {
            RemoveObjectToPlayerTriggerBoxList();
        }
    }

    /// <summary>
    /// The icon is found by the name TriggerIcon under the parent, so the hierarchy must contain
    /// it; a BoxCollider2D is added when none exists.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        View = transform.GetComponentInParent<OZItemView>();
        _ozItemView = View as OZItemView;
        _trParent = transform.parent;
        _triggerIcon = transform.parent.Find("TriggerIcon");
        _triggerIconVC = _triggerIcon.GetComponent<TriggerIconVC>();
        boxCollider2D = transform.GetOrAddComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Subscriptions are made only on the first call, but the icon and target-list checks run on
    /// every call, so calling it again refreshes the item's state.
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

    private void SubscribeEvent()
    {
        // Items with none of the four conversation kinds get no subscriptions at all, and because
        // the list is cached, this is decided at first initialization.
        if (HasEvent())
        {
            // A data reset only drops the cached valid event; it is resolved again on the next
            // check.
            _ozItemView.OnEvent<ResetAllDataEvent>()
                .Where(a => _ozItemView.isObjectInUse &&
                    a.State == ResetAllDataEventState.Ready)
                .Subscribe(_ =>
                {
                    ResetAtEventConditionChanged();
                })
                .DisposeWith(_ozItemView);
            // Returning to Normal while the player overlaps re-shows the icon and re-registers the
            // item; entering Event status below removes both.
            _ozItemView.OnEvent<GameStatusChangedEvent>()
              .Where(a => _ozItemView.isObjectInUse &&
                  _isPlayerInTriggerBox &&
                  a.Status == GameStatus.Normal)
              .Subscribe(_ =>
              {
                  CheckAndSetTriggerIconActive();
                  CheckAndAddObjectToPlayerTriggerBoxList();
              })
              .DisposeWith(_ozItemView);
            _ozItemView.OnEvent<GameStatusChangedEvent>()
             .Where(a => _ozItemView.isObjectInUse &&
                 _isPlayerInTriggerBox &&
                 a.Status == GameStatus.Event)
             .Subscribe(_ =>
             {
                 RemoveObjectToPlayerTriggerBoxList();
                 _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
             })
             .DisposeWith(_ozItemView);
            // Quest and direction endings always invalidate the cached event; a gallery ending
            // does so only when the Lua variable CurEventTrigger holds this item's name.
            _ozItemView.OnEvent<ConversationEvent>()
            .Where(a => a.State == ConversationEventState.End &&
                _ozItemView.isObjectInUse &&
                (
                    a.EventType == OZEventType.Quest ||
                    a.EventType == OZEventType.Direction ||
                    (a.EventType == OZEventType.Gallery && string.Equals(OZItem.Name, DialogueLua.GetVariable("CurEventTrigger").AsString))
                )
            )
            .Subscribe(_ =>
            {
                ResetAtEventConditionChanged();
            })
            .DisposeWith(_ozItemView);

            _ozItemView.OnEvent<ClosestTargetInTriggerBoxChangedEvent>()
            .Where(_ => _ozItemView.isObjectInUse &&
                _isPlayerInTriggerBox
            )
            .Subscribe(a =>
            {
                // Matching is by game object name; a null target clears the flag.
                _isClosestTarget = a.target != null && string.Equals(a.target.name, _ozItemView.gameObject.name);
                CheckAndSetTriggerIconActive();
            })
            .DisposeWith(_ozItemView);

            if (Debug.isDebugBuild)
            {
                _ozItemView.OnEvent<EventConditionDataChangedFromDebugEvent>()
                    .Where(_ =>
                        _ozItemView.isObjectInUse)
                    .Subscribe(_ =>
                    {
                        ResetAtEventConditionChanged();
                    })
                    .DisposeWith(_ozItemView);
            }
        }
    }

    /// <summary>
    /// Also clears presence and the list flag, so the next HasEvent rebuilds the list from the
    /// database.
    /// </summary>
    private void Reset()
    {
        _isPlayerInTriggerBox = false;
        _isHasEventChecked = false;
        ResetAtEventConditionChanged();
    }

    /// <summary>
    /// Presence is recorded even before Initialize, so a later Initialize call can act on a player
    /// who is already inside.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("PlayerTriggerBox"))
        {
            _isPlayerInTriggerBox = true;
        }

        if (!_isInitialized)
        {
            return;
        }

        CheckAndSetTriggerIconActive();
        CheckAndAddObjectToPlayerTriggerBoxList();
    }

    /// <summary>
    /// Exit hides the icon and unregisters the item whether or not Initialize has run.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("PlayerTriggerBox"))
        {
            _isPlayerInTriggerBox = false;
            RemoveObjectToPlayerTriggerBoxList();
            _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
        }
    }

    private void RemoveObjectToPlayerTriggerBoxList()
    {
        _ozItemView.Publish(new RemoveTargetInTriggerBoxListCommand() { target = _ozItemView.gameObject });
        _isClosestTarget = false;
    }

    public void CheckAndSetTriggerIconActive()
    {
        if (CanShowTriggerIcon())
        {
            _triggerIconVC.SetupTriggerIcon(ValidEventInfo, _actionValidEvent);
            _triggerIconVC.SetTriggerIconActive(true, _isClosestTarget);
        }
        else
        {
            _triggerIconVC.SetTriggerIconActive(false, _isClosestTarget);
        }
    }

    /// <summary>
    /// Uses the same status, presence and validity conditions as the icon, except gossip, which
    /// OnBarkStart handles by removing the target.
    /// </summary>
    private void CheckAndAddObjectToPlayerTriggerBoxList()
    {
        if (GameManager.GameStatus == GameStatus.Normal &&
            _isPlayerInTriggerBox && HasValidEvent())
        {
            _ozItemView.Publish(new AddTargetInTriggerBoxListCommand() { target = _ozItemView.gameObject });
        }
    }

    /// <summary>
    /// Because &amp;&amp; short-circuits, HasValidEvent and its resolve command run only when the
    /// cheaper checks pass.
    /// </summary>
    private bool CanShowTriggerIcon()
    {
        if (_isPlayerInTriggerBox &&
            !_isObjectGossiping &&
            GameManager.GameStatus == GameStatus.Normal &&
            HasValidEvent()
            )
        {
            return true;
        }
        return false;
    }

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
    /// Resolves at most once per reset by publishing the cached list with this object as Sender.
    /// ValidEventInfo is read right after the publish, so only a value set during the publish is
    /// seen. When found, the click action and icon are set up.
    /// </summary>
    public bool HasValidEvent()
    {
        if (HasEvent())
        {
            if (!_isHasValidEventChecked)
            {
                _ozItemView.Publish(new FindValidEventCommand()
                {
                    AvailableEventList = _availableEventList,
                    Sender = this
                });

                if (ValidEventInfo != null)
                {
                    SetValidEventAction(ValidEventInfo);
                    _triggerIconVC.SetupTriggerIcon(ValidEventInfo, _actionValidEvent);
                }
                _isHasValidEventChecked = true;
            }
        }
        else {
            // With no events, ValidEventInfo is forced to null so the method returns false.
            ValidEventInfo = null;
        }
        return ValidEventInfo != null;
    }

    private void ResetAtEventConditionChanged()
    {
        _isHasValidEventChecked = false;
        ValidEventInfo = null;
    }

    /// <summary>
    /// Entries come in fixed order and are joined with commas. For an item named Lamp with a quest
    /// conversation and the actor field HaveGallery set, the result is "Quest/Lamp,Gallery/Lamp".
    /// Gallery depends on that actor field rather than on a conversation lookup. With nothing found
    /// the result is empty, which HasEvent treats as no events.
    /// </summary>
    private string GetAvailableEventList()
    {
        List<string> eventList = new List<string>();
        Actor player = DialogueManager.MasterDatabase.GetActor(OZItem.Name);

        if (DialogueManager.MasterDatabase.GetConversation("Quest/" + OZItem.Name) != null)
        {
            eventList.Add("Quest/" + OZItem.Name);
        }
        if (player.LookupBool("HaveGallery"))
        {
            eventList.Add("Gallery/" + OZItem.Name);
        }
        if (DialogueManager.MasterDatabase.GetConversation("GossipTouch/" + OZItem.Name) != null)
        {
            eventList.Add("GossipTouch/" + OZItem.Name);
        }
        if (DialogueManager.MasterDatabase.GetConversation("GossipTouchPlayer/" + OZItem.Name) != null)
        {
            eventList.Add("GossipTouchPlayer/" + OZItem.Name);
        }
        return string.Join(",", eventList.ToArray());
    }

    /// <summary>
    /// The lambda captures eventInfo, so the action keeps the event it was built with even after
    /// ValidEventInfo is cleared, until the next setup replaces it.
    /// </summary>
    private void SetValidEventAction(OZEventInfo eventInfo)
    {
        _actionValidEvent = () =>
        {
            StartCoroutine(OZTools.Player.LookAt(gameObject.transform));
            StartEvent(eventInfo);
        };
    }

    /// <summary>
    /// Player gossip goes from the player to this item's parent, and item gossip from the parent
    /// alone; every other type goes through StartEventCommand.
    /// </summary>
    private void StartEvent(OZEventInfo eventInfo)
    {
        if (eventInfo.EventType == OZEventType.GossipTouchPlayer)
        {
            _ozItemView.Publish(new StartPlayerGossipCommand() { eventName = eventInfo.Title, speaker = OZTools.Player.transform, listener = _trParent, barkHistory = _objectGossipBarkHistory });
        }
        else if (eventInfo.EventType == OZEventType.GossipTouch)
        {
            _ozItemView.Publish(new StartNPCGossipCommand() { eventName = eventInfo.Title, speaker = _trParent, barkHistory = _gossipTouchBarkHistory });
        }
        else
        {
            _ozItemView.Publish(new StartEventCommand() { eventInfo = eventInfo });
        }
    }

    /// <summary>
    /// While gossip plays with the player inside, the item leaves the target list and
    /// CanShowTriggerIcon turns false, which hides the icon.
    /// </summary>
    private void OnBarkStart(Transform actor)
    {
        if (_isPlayerInTriggerBox)
        {
            _isObjectGossiping = true;
            RemoveObjectToPlayerTriggerBoxList();
            CheckAndSetTriggerIconActive();
        }
    }

    /// <summary>
    /// Acts only after OnBarkStart set the flag, then restores the icon and the target
    /// registration.
    /// </summary>
    private void OnBarkEnd(Transform actor)
    {
        if (_isObjectGossiping)
        {
            _isObjectGossiping = false;
            CheckAndSetTriggerIconActive();
            CheckAndAddObjectToPlayerTriggerBoxList();
        }
    }
}

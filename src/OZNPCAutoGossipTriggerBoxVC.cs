/*
 * Shows an NPC's name while the player's trigger box overlaps it and starts the NPC's automatic
 * gossip conversation on entry. Whether a GossipAuto conversation exists is looked up once and
 * cached. Whether it currently has a valid entry is cached separately and cleared by data resets,
 * quest endings and debug condition changes. OnEnable resets presence and both caches. Until
 * Initialize has subscribed, cached the name canvas and styled the name text, trigger entries only
 * record presence.
 */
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

public class OZNPCAutoGossipTriggerBoxVC : OZNPCAutoGossipTriggerBoxVCBase
{
    private Transform _trParent;
    private string _autoGossipEventName;
    private bool _isPlayerInTriggerBox = false;
    private bool _isInitialized = false;
    private bool _hasVaildAutoGossipEvent;
    private bool _hasAutoGossipEvent;
    /// <summary>
    /// The existence flag is cleared only by Reset; the validity flag is also cleared by
    /// ResetAtEventConditionChanged.
    /// </summary>
    private bool _isHasAutoGossipEventChecked = false;
    private bool _isHasValidAutoGossipEventChecked = false;
    private Canvas _canvasNameUI;
    /// <summary>
    /// Has its own sequential history, so repeated entries move through the auto gossip lines in
    /// order.
    /// </summary>
    private BarkHistory _autoGossipBarkHistory = new BarkHistory(BarkOrder.Sequence);
    private OZNPCView _ozNPCView;
    public override void Awake()
    {
        base.Awake();
        View = transform.GetComponentInParent<BaseObjectView>();
        _ozNPCView = View as OZNPCView;
        _trParent = transform.parent;
    }

    /// <summary>
    /// Re-enabling the object drops presence and both caches, so the conversation lookup runs
    /// again.
    /// </summary>
    private void OnEnable()
    {
        Reset();
    }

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

        // Auto gossip starts on every player entry in Normal status while its entry is valid.
        if (col.CompareTag("PlayerTriggerBox") && GameManager.GameStatus == GameStatus.Normal)
        {
            CheckAndShowName();
            if (HasValidAutoGossipEvent())
            {
                StartAutoGossip();
            }
        }
    }

    /// <summary>
    /// Leaving hides the name at once, even before Initialize; a scheduled layer change still runs.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("PlayerTriggerBox"))
        {
            _isPlayerInTriggerBox = false;
            OZNPC.TextName.enabled = false;
        }
    }

    /// <summary>
    /// The canvas must be cached here before CheckAndShowName runs, since that method writes its
    /// sorting layer; the name refresh itself runs on every call.
    /// </summary>
    public void Initialize()
    {
        if (!_isInitialized)
        {
            SubscribeEvent();
            _canvasNameUI = OZNPC.TextName.transform.parent.GetComponent<Canvas>();
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(OZNPC.TextName, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Character_Name);
            _isInitialized = true;                
        }
        CheckAndShowName();
    }

    public void Reset()
    {
        _isPlayerInTriggerBox = false;
        _isHasAutoGossipEventChecked = false;
        ResetAtEventConditionChanged();
    }

    private void ResetAtEventConditionChanged()
    {
        _isHasValidAutoGossipEventChecked = false; 
    }

    /// <summary>
    /// Each showing lifts the name canvas to the InGameUI layer and schedules a return to Default
    /// after four seconds. Several entries within that time queue several returns, and the first
    /// one to fire lowers it.
    /// </summary>
    private void CheckAndShowName()
    {
        if (_isPlayerInTriggerBox && GameManager.GameStatus == GameStatus.Normal)
        {
            OZNPC.TextName.enabled = true;
            _canvasNameUI.sortingLayerName = "InGameUI";
            Invoke("ChangeSoringLayerToDefault", 4.0f);            
        }
        else {
            OZNPC.TextName.enabled = false;
        }
    }

    void ChangeSoringLayerToDefault()
    {
        _canvasNameUI.sortingLayerName = "Default";
    }

    /// <summary>
    /// For an NPC named Ann the lookup is GossipAuto/Ann; the name is kept only when that
    /// conversation exists, otherwise it is null.
    /// </summary>
    private bool HasAutoGossipEvent()
    {
        if (!_isHasAutoGossipEventChecked)
        {
            string autoGossipEventName = "GossipAuto/" + OZNPC.Name;
            _hasAutoGossipEvent = DialogueManager.MasterDatabase.GetConversation(autoGossipEventName) == null ? false : true;
            if (_hasAutoGossipEvent)
            {
                _autoGossipEventName = autoGossipEventName;
            }
            else {
                _autoGossipEventName = null;
            }
            _isHasAutoGossipEventChecked = true;
        }
        return _hasAutoGossipEvent;
    }

    /// <summary>
    /// Validity is asked of the dialogue manager once and reused until a condition-changing event
    /// clears the flag; without a conversation the result is always false.
    /// </summary>
    private bool HasValidAutoGossipEvent()
    {
        if (HasAutoGossipEvent())
        {
            if (!_isHasValidAutoGossipEventChecked)
            {
                _hasVaildAutoGossipEvent = DialogueManager.ConversationHasValidEntry(_autoGossipEventName);
                _isHasValidAutoGossipEventChecked = true;
            }
        }
        else {
            _hasVaildAutoGossipEvent = false;
        }
        return _hasVaildAutoGossipEvent;
    }

    private void StartAutoGossip()
    {
        // The speaker is this box's parent transform, and no listener is given.
        _ozNPCView.Publish(new StartNPCGossipCommand() { eventName = _autoGossipEventName, speaker = _trParent, barkHistory = _autoGossipBarkHistory });
    }

    void SubscribeEvent()
    {
        _ozNPCView.OnEvent<ResetAllDataEvent>()
            .Where(a => _ozNPCView.isObjectInUse &&
                a.State == ResetAllDataEventState.Ready)
            .Subscribe(_ =>
            {
                ResetAtEventConditionChanged();
            })
            .DisposeWith(_ozNPCView);

        // Only quest endings invalidate the cached validity here.
        _ozNPCView.OnEvent<ConversationEvent>()
            .Where(a => a.State == ConversationEventState.End && _ozNPCView.isObjectInUse &&
                a.EventType == OZEventType.Quest)
            .Subscribe(_ =>
            {
                ResetAtEventConditionChanged();
            })
            .DisposeWith(_ozNPCView);

        if (Debug.isDebugBuild)
        {
            _ozNPCView.OnEvent<EventConditionDataChangedFromDebugEvent>()
                .Where(_ =>
                _ozNPCView.isObjectInUse)
                .Subscribe(_ =>
                {
                    ResetAtEventConditionChanged();
                })
                .DisposeWith(_ozNPCView);
        }

        // Event and MiniGame statuses hide the name; the Normal subscription below re-runs the
        // presence check to show it again.
        _ozNPCView.OnEvent<GameStatusChangedEvent>()
            .Where(a => _ozNPCView.isObjectInUse &&
                (a.Status == GameStatus.Event ||
                a.Status == GameStatus.MiniGame)
            )
            .Subscribe(_ =>
            {                
                OZNPC.TextName.enabled = false;
            })
            .DisposeWith(_ozNPCView);

        _ozNPCView.OnEvent<GameStatusChangedEvent>()
            .Where(a => _ozNPCView.isObjectInUse &&
                a.Status == GameStatus.Normal)
            .Subscribe(_ =>
            {
                CheckAndShowName();
            })
            .DisposeWith(_ozNPCView);
    }
}

/*
 * Starts the player's automatic gossip, the Dialogue System conversation titled
 * "GossipAuto/Player", in two cases: after a level finishes its start-ready phase while no quest
 * is running, or after the last entry of a quest conversation ends. Initialize must be called once
 * to subscribe to the player view's events, and those subscriptions are disposed with the view.
 * Whether the conversation exists is looked up once and cached until data reloads, while whether
 * it has a valid entry is rechecked each time a trigger fires. The start is delayed through
 * Unity's Invoke and published as a command carrying a bark history that is shared across starts.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using PixelCrushers.DialogueSystem;

public class OZPlayerAutoGossipVC : OZPlayerAutoGossipVCBase
{
    private bool _isInitialized;
    private bool _hasValidPlayerGossipEvent;
    private bool _hasPlayerGossipEvent;
    private bool _isHasEventChecked;
    private bool _isHasValidEventChecked;
    private string _validPlayerGossipEventName;

    /// <summary>
    /// One history object is reused for every start command, so the sequential bark order carries
    /// over between gossip runs instead of restarting.
    /// </summary>
    private BarkHistory _playerGossipBarkHistory = new BarkHistory(BarkOrder.Sequential);

    public override void Awake()
    {
        base.Awake();

        // The view is taken from this same GameObject, so its transform is also this component's
        // transform.
        View = transform.GetComponent<OZPlayerView>();
    }

    public void Initialize()
    {
        // The guard makes repeated calls subscribe only once; without it each call would add
        // another set of handlers, and gossip could start more than once per event.
        if (!_isInitialized)
        {
            SubscribeEvent();

            _isInitialized = true;
        }
    }

    private void StartPlayerGossip()
    {
        (View as OZPlayerView).Publish(new StartPlayerGossipCommand()
        {
            eventName = _validPlayerGossipEventName,

            speaker = (View as OZPlayerView).transform,

            listener = transform,

            barkHistory = _playerGossipBarkHistory,
        });
    }

    private bool HasPlayerGossipEvent()
    {
        // The database lookup runs only on the first call after Reset; later calls return the
        // cached result.
        if (!_isHasEventChecked)
        {
            string gossipEventName = "GossipAuto/Player";
            _hasPlayerGossipEvent = DialogueManager.MasterDatabase.GetConversation(gossipEventName) != null;

            if (_hasPlayerGossipEvent)
            {
                _validPlayerGossipEventName = gossipEventName;
            }
            else {
                // The name is cleared because HasValidPlayerGossipEvent reads it only after this
                // method has returned true.
                _validPlayerGossipEventName = null;
            }
            _isHasEventChecked = true;
        }

        return _hasPlayerGossipEvent;
    }

    private bool HasValidPlayerGossipEvent()
    {
        if (HasPlayerGossipEvent())
        {
            // Both trigger handlers clear this flag just before calling, so entry validity is
            // evaluated fresh on each trigger.
            if (!_isHasValidEventChecked)
            {
                _hasValidPlayerGossipEvent = DialogueManager.ConversationHasValidEntry(_validPlayerGossipEventName);

                _isHasValidEventChecked = true;
            }
        }
        else
        {
            // With no conversation the result is false, even if an earlier check had cached true.
            _hasValidPlayerGossipEvent = false;
        }

        return _hasValidPlayerGossipEvent;
    }

    private void SubscribeEvent()
    {
        (View as OZPlayerView).OnEvent<LoadAllDataEvent>()
            .Where(a =>
                a.State == LoadAllDataEventState.Ready
            )
            .Subscribe(_ =>
            {
                // After all data reloads, both cached checks are cleared, so the database is
                // queried again on the next trigger.
                Reset();
            })
            .DisposeWith(View as OZPlayerView);

        #region When Level Start Ready End
        (View as OZPlayerView).OnEvent<LevelStartReadyEvent>()
            .Where(a =>
                   a.State == LevelStartReadyEventState.End
            )
            .Subscribe(_ =>
            {
                if (!MMTools.GameManager.EventManager.QuestManager.IsOnQuest)
                {
                    _isHasValidEventChecked = false;

                    if (HasValidPlayerGossipEvent())
                    {
                        // Invoke calls the method by its name string, so renaming
                        // StartPlayerGossip without updating this string stops the call. The delay
                        // here is 2.5 seconds; after a quest conversation it is 3.5.
                        Invoke("StartPlayerGossip", 2.5f);
                    }
                }
            })
            .DisposeWith(View as OZPlayerView);
        #endregion

        #region When Conversation End
        (View as OZPlayerView).OnEvent<ConversationEvent>()
            .Where(a =>
                a.State == ConversationEventState.End
                && a.EventType == OZEventType.Quest
                && MMTools.GameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry()
                && (View as OZPlayerView).isObjectInUse
            )
            .Subscribe(_ =>
            {
                // Only quest conversations that ended on the current quest's last entry, while the
                // player object is in use, reach here.
                _isHasValidEventChecked = false;

                if (HasValidPlayerGossipEvent())
                {
                    Invoke("StartPlayerGossip", 3.5f);
                }
            })
            .DisposeWith(View as OZPlayerView);
        #endregion

        #region On Event Condition Data Changed From Debug
        // This subscription is made only in development builds.
        if (Debug.isDebugBuild)
        {
            (View as OZPlayerView).OnEvent<EventConditionDataChangedFromDebugEvent>()
                .Where(_ =>
                    (View as OZPlayerView).isObjectInUse
                )
                .Subscribe(_ =>
                {
                    _isHasValidEventChecked = false;
                })
                .DisposeWith(View as OZPlayerView);
        }
        #endregion
    }

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is reset, so this
    /// runs there too.
    /// </summary>
    private void Reset()
    {
        _isHasEventChecked = false;
        _isHasValidEventChecked = false;
    }
}

/*
 * Coordinates the event manager with its quest, tutorial and direction sub-managers. Setup routes
 * published refresh and reset commands to the game's EventManager view model, and initialization
 * creates the three sub-managers through injected controllers. SetupEventData and ResetEventData
 * keep the Lua variables CurEvent and CurEventTrigger in step with CurEventInfo.
 * RefreshAllEventData rebuilds the state from a command: it resets everything first, then applies
 * whichever parts the command carries.
 */
using PixelCrushers.DialogueSystem;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;

public class EventManagerController : EventManagerControllerBase
{
    [Inject]
    public QuestManagerController questManagerController;

    [Inject]
    public TutorialManagerController tutorialManagerController;

    [Inject]
    public DirectionManagerController directionManagerController;

    public override void Setup()
    {
        base.Setup();

        // Each subscription is disposed together with the EventManager view model.
        this.OnEvent<RefreshAllEventDataCommand>().Subscribe((a) =>
        {
            GameManager.EventManager.Execute(a);

        }).DisposeWith(GameManager.EventManager);

        this.OnEvent<ResetAllEventDataCommand>().Subscribe((_) =>
        {
            GameManager.EventManager.ExecuteResetAllEventData();

        }).DisposeWith(GameManager.EventManager);

        this.OnEvent<ResetEventDataCommand>().Subscribe((_) =>
        {
            GameManager.EventManager.ExecuteResetEventData();

        }).DisposeWith(GameManager.EventManager);
    }

    public override void InitializeEventManager(EventManagerViewModel eventManager)
    {
        base.InitializeEventManager(eventManager);

        // The sub-managers exist only after this runs, so any later call that reaches
        // QuestManager, TutorialManager or DirectionManager depends on initialization having
        // happened first.
        eventManager.QuestManager = questManagerController.CreateQuestManager();
        eventManager.TutorialManager = tutorialManagerController.CreateTutorialManager();
        eventManager.DirectionManager = directionManagerController.CreateDirectionManager();
    }

    public override void SetupEventData(EventManagerViewModel eventManager, OZEventInfo ozEventInfo)
    {
        base.SetupEventData(eventManager, ozEventInfo);

        eventManager.CurEventInfo = ozEventInfo;
        DialogueLua.SetVariable("CurEvent", eventManager.CurEventInfo.Title);
        DialogueLua.SetVariable("CurEventTrigger", eventManager.CurEventInfo.Trigger);
    }

    public override void RefreshAllEventData(EventManagerViewModel eventManager, RefreshAllEventDataCommand data)
    {
        base.RefreshAllEventData(eventManager, data);

        // Resetting first means any part the command leaves null (EventInfo, QuestInfo or
        // DirectionInfo) ends up cleared instead of keeping stale values.
        eventManager.ExecuteResetAllEventData();

        if (data.EventInfo != null)
        {
            eventManager.ExecuteSetupEventData(data.EventInfo);
        }

        if (data.QuestInfo != null)
        {
            eventManager.QuestManager.ExecuteRefreshQuest(data.QuestInfo);
        }

        if (data.DirectionInfo != null)
        {
            eventManager.DirectionManager.ExecuteRefreshDirection(data.DirectionInfo);
        }

        // The debug notification goes out only in development builds, while
        // RefreshQuestNodeCommand is published in every build.
        if (Debug.isDebugBuild)
        {
            Publish(new EventConditionDataChangedFromDebugEvent());
        }

        Publish(new RefreshQuestNodeCommand());
    }

    public override void ResetAllEventData(EventManagerViewModel eventManager)
    {
        base.ResetAllEventData(eventManager);

        // The current event is reset first, which may already reset one sub-manager. Then every
        // sub-manager is reset regardless.
        ResetEventData(eventManager);
        eventManager.QuestManager.ExecuteResetQuest();
        eventManager.TutorialManager.ExecuteResetTutorial();
        eventManager.DirectionManager.ExecuteResetDirection();
    }

    public override void ResetEventData(EventManagerViewModel eventManager)
    {
        base.ResetEventData(eventManager);

        // Only the sub-manager matching the event type is reset. Quest and direction are reset
        // only on their last entry, and a tutorial is reset every time. CurEventInfo is cleared
        // either way; the event is kept as LastEventInfo.
        if (eventManager.IsOnEvent)
        {
            eventManager.LastEventInfo = eventManager.CurEventInfo;
            // IsOnQuest is checked before CurQuestInfo is dereferenced. The direction branch uses
            // IsOnDirection in the same way.
            if (eventManager.CurEventInfo.EventType == OZEventType.Quest && eventManager.QuestManager.IsOnQuest && eventManager.QuestManager.CurQuestInfo.IsLastEntry())
            {
                eventManager.QuestManager.ExecuteResetQuest();
            }
            else if (eventManager.CurEventInfo.EventType == OZEventType.Direction && eventManager.DirectionManager.IsOnDirection && eventManager.DirectionManager.CurDirectionInfo.IsLastEntry())
            {
                eventManager.DirectionManager.ExecuteResetDirection();
            }
            else if (eventManager.CurEventInfo.EventType == OZEventType.Tutorial){
                eventManager.TutorialManager.ExecuteResetTutorial();
            }
        }

        eventManager.CurEventInfo = null;
        DialogueLua.SetVariable("CurEvent", string.Empty);
        DialogueLua.SetVariable("CurEventTrigger", string.Empty);
    }
}

/*
 * Checks dialogue events, quests, directions, tutorials and player gossip by publishing the
 * commands their in-game triggers publish, rather than calling the managers directly. The
 * constructor builds a minimal level by hand: a Player instance from resources, an empty
 * MunchkinGirl object in the character collection, the EastCity level group, and Normal status.
 * Find asks a TriggerBox that only stores the answer which event an NPC offers, and Start
 * publishes that event's start. Click and PlayToEnd then drive the quest window and the
 * conversation. Assertions read the game manager's view models, Lua quest fields and variables,
 * and the events the run recorded. Quest_1 has two entries, and the end of the last entry finishes
 * both the quest and its event.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Dialogue, events and quests, each through what its real trigger publishes.</summary>
    public class EventTests
    {
        readonly GameRun run = new GameRun();
        readonly GameObject player, girl;

        /// <summary>
        /// Resolved afresh on each access, so these properties read whatever view model is
        /// currently registered under GameManager in this run.
        /// </summary>
        GameManagerViewModel GameManager { get { return run.Resolve<GameManagerViewModel>("GameManager"); } }
        EventManagerViewModel EventManager { get { return GameManager.EventManager; } }
        QuestManagerViewModel Quests { get { return EventManager.QuestManager; } }

        /// <summary>
        /// Only holds what FindValidEventCommand writes back; Find reads ValidEventInfo from it.
        /// </summary>
        class TriggerBox : IEventTriggerBox { public OZEventInfo ValidEventInfo { get; set; } }

        /// <summary>In a level: Normal status, the player and the Munchkin girl (the quest NPC) in the field.</summary>
        public EventTests()
        {
            // The player is tagged Player so that code finding it by tag sees it. The girl is a
            // bare object with no components, only registered in the character collection.
            player = Object.Instantiate(Resources.Load<GameObject>("OZ/Prefabs/Characters/Parents/Player"));
            player.name = "Player";
            player.tag = "Player";
            girl = new GameObject("MunchkinGirl");
            GameManager.CharacterCollection.Add(girl);
            // EastCity is the current level group; the quest test expects it to stay unlocked
            // while other groups lock.
            DialogueLua.SetVariable("CurLevelGroup", "EastCity");
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Normal });
            // Two frames let the status change take effect before any test begins.
            GameHost.Frames(2);
        }

        static string Quest(string field) { return DialogueLua.GetQuestField("Quest_1", field).AsString; }
        static string Var(string name) { return DialogueLua.GetVariable(name).AsString; }
        /// <summary>
        /// Reads IsLocked from the location named LevelGroup_ plus the group, e.g.
        /// LevelGroup_YellowBrickRoad.
        /// </summary>
        static bool Locked(string group) { return DialogueLua.GetLocationField("LevelGroup_" + group, "IsLocked").AsBool; }
        /// <summary>
        /// Builds a Lua call such as CheckQuestEventCondition("Quest_1_2") and tests its result for
        /// truth.
        /// </summary>
        static bool Condition(string function, string name) { return Lua.IsTrue(function + "(\"" + name + "\")"); }

        /// <summary>What an NPC's trigger box publishes when the player enters it.</summary>
        OZEventInfo Find(string events)
        {
            // The box receives the event the NPC's event list offers right now, or null when none
            // is valid, as happens after Quest_1 succeeds.
            var box = new TriggerBox();
            run.Publish(new FindValidEventCommand { Sender = box, AvailableEventList = events });
            return box.ValidEventInfo;
        }

        /// <summary>What the trigger icon publishes when touched.</summary>
        void Start(OZEventInfo info) { run.Publish(new StartEventCommand { eventInfo = info }); GameHost.Frames(2); }
        /// <summary>
        /// Starts an event by name without a prior Find; used here for directions and tutorials.
        /// </summary>
        void Start(string eventName) { run.Publish(new StartEventCommand { eventName = eventName }); GameHost.Frames(2); }
        /// <summary>
        /// The test fails when GameHost.Run returns false for the click.
        /// </summary>
        void Click(string button) { Assert.True(GameHost.Run("click " + button, System.IO.TextWriter.Null)); GameHost.Frames(2); }

        /// <summary>Presses continue until the conversation is over.</summary>
        void PlayToEnd()
        {
            // Presses continue up to 600 times, five frames apart. A conversation that never ends
            // then fails the assertion below instead of hanging the test.
            for (int i = 0; i < 600 && DialogueManager.IsConversationActive; i++)
            {
                run.Publish(new OnContinueDialogueCommand());
                GameHost.Frames(5);
            }
            Assert.False(DialogueManager.IsConversationActive);
        }

        void PlayQuestEntry(int entry)
        {
            // The offered entry must be the one requested, e.g. Quest_1_2 after entry 1 succeeded.
            // Only entry 1 opens the quest window, which needs OK.
            var info = Find("Quest/MunchkinGirl");
            Assert.Equal("Quest_1_" + entry, info.QuestInfo.FullName);
            Start(info);
            if (entry == 1) Click("BtnOk");
            PlayToEnd();
        }

        List<ConversationEventState> ConversationStates()
        {
            // Every ConversationEvent state the run recorded, in publish order.
            return run.Published<ConversationEvent>().Select(e => e.State).ToList();
        }

        [Fact]
        public void FindValidEventOffersTheQuestsFirstEntryOnlyWhileItIsUnassigned()
        {
            // While unassigned, Quest_1 offers the first of its two entries. Once its state reads
            // success, the NPC offers nothing.
            var info = Find("Quest/MunchkinGirl");
            Assert.Equal(OZEventType.Quest, info.EventType);
            Assert.Equal("Quest/MunchkinGirl", info.Title);
            Assert.Equal("Quest_1_1", info.QuestInfo.FullName);
            Assert.Equal(2, info.QuestInfo.EntrySize);

            DialogueLua.SetQuestField("Quest_1", "State", "success");
            Assert.Null(Find("Quest/MunchkinGirl"));
        }

        /// <summary>While entry 1 of a three-entry quest runs (not yet done), which later entry may start.</summary>
        [Theory]
        [InlineData("Linear", false, false)]
        [InlineData("Parallel", true, false)]
        [InlineData("Optional", true, true)]
        public void EntryRulesDecideWhichEntryMayStartNext(string type, bool entry2, bool entry3)
        {
            // Quest_1 is widened to three entries, with entry 3 unassigned. Before setup, only
            // entry 1 may start.
            DialogueLua.SetQuestField("Quest_1", "QuestType", type);
            DialogueLua.SetQuestField("Quest_1", "Entry_Count", 3);
            DialogueLua.SetQuestField("Quest_1", "Entry_3_State", "unassigned");
            Assert.True(Condition("CheckQuestEventCondition", "Quest_1_1"));
            Assert.False(Condition("CheckQuestEventCondition", "Quest_1_2"));

            // Setting up entry 1 puts it in progress. After that, Linear allows neither later
            // entry, Parallel allows entry 2 but not 3, and Optional allows both.
            Quests.ExecuteSetupQuest(new OZEventSerial(1, 1));

            Assert.False(Condition("CheckQuestEventCondition", "Quest_1_1"));
            Assert.Equal(entry2, Condition("CheckQuestEventCondition", "Quest_1_2"));
            Assert.Equal(entry3, Condition("CheckQuestEventCondition", "Quest_1_3"));
        }

        [Fact]
        public void OkInTheQuestWindowStartsTheQuestInEventStatus()
        {
            // The quest window puts the game in Popup status and leaves the quest unassigned until
            // OK is pressed.
            Start(Find("Quest/MunchkinGirl"));
            Assert.Equal(GameStatus.Popup, GameManager.GameStatus);
            Assert.Equal("unassigned", Quest("State"));

            Click("BtnOk");

            // OK switches to Event status with the quest event type and marks the quest and entry
            // 1 active. It also sets CurEvent and CurQuestEvent and starts exactly one
            // conversation.
            Assert.Equal(GameStatus.Event, GameManager.GameStatus);
            Assert.Equal(OZEventType.Quest, run.Published<GameStatusChangedEvent>().Last().EventType);
            Assert.Equal("Quest/MunchkinGirl", EventManager.CurEventInfo.Title);
            Assert.Equal("Quest/MunchkinGirl", Var("CurEvent"));
            Assert.True(Quests.IsOnQuest);
            Assert.Equal("Quest_1_1", Quests.CurQuestInfo.FullName);
            Assert.Equal("active", Quest("State"));
            Assert.Equal("active", Quest("Entry_1_State"));
            Assert.Equal("Quest_1", Var("CurQuestEvent"));
            Assert.Equal(new[] { ConversationEventState.DialogueStart }, ConversationStates());
            Assert.True(DialogueManager.IsConversationActive);
        }

        [Fact]
        public void CancelInTheQuestWindowStartsNothingAndReturnsToNormal()
        {
            Start(Find("Quest/MunchkinGirl"));

            // Cancel publishes one QuestCancelSelectedEvent naming the trigger, then restores
            // Normal status with nothing started.
            Click("BtnCancel");

            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            Assert.Equal("MunchkinGirl", Assert.Single(run.Published<QuestCancelSelectedEvent>()).Trigger);
            Assert.False(Quests.IsOnQuest);
            Assert.Equal("unassigned", Quest("State"));
            Assert.Equal("", Var("CurQuestEvent"));
            Assert.False(DialogueManager.IsConversationActive);
        }

        [Fact]
        public void AQuestPlaysEntryByEntryLockingOtherLevelGroupsUntilItsLastEntry()
        {
            PlayQuestEntry(1);

            // End states are filtered out, leaving the start and end of entry 1's dialogue, in
            // that order.
            Assert.Equal(new[] { ConversationEventState.DialogueStart, ConversationEventState.DialogueEnd }, ConversationStates().FindAll(s => s != ConversationEventState.End));
            Assert.Equal("success", Quest("Entry_1_State"));
            Assert.Equal("active", Quest("State"));
            Assert.Equal("Quest_1_1", Var("LastQuestEvent"));
            Assert.Equal(1, Quests.CurQuestInfo.CompletedEntryCount);
            Assert.False(Quests.CurQuestInfo.IsLastEntry());
            // While the quest still has entries left, YellowBrickRoad is locked but EastCity, the
            // current group, is not. No achievement is unlocked yet.
            Assert.True(Locked("YellowBrickRoad"));
            Assert.False(Locked("EastCity"));
            Assert.Empty(run.Published<UnlockAchievementCommand>());

            // Cleared so that the checks for the quest window and the single achievement count
            // only entry 2's events.
            run.Events.Clear();
            PlayQuestEntry(2);

            // Entry 2 opens no quest window. It completes the quest, unlocks the other group, and
            // leaves the NPC offering nothing more.
            Assert.Empty(run.Published<ShowOXWindowQuestCommand>());
            Assert.Equal("success", Quest("Entry_2_State"));
            Assert.Equal("success", Quest("State"));
            Assert.True(QuestLog.IsQuestSuccessful("Quest_1"));
            Assert.Equal("Quest_1_2", Var("LastQuestEvent"));
            Assert.False(Locked("YellowBrickRoad"));
            Assert.True(Quests.QuestData["Quest_1"].isCompleted);
            Assert.Equal(1, Quests.CompletedQuestCount);
            Assert.Equal(2, Quests.TotalQuestCount);  // the girl's quest and the ending quest (Quest_74)
            Assert.Single(run.Published<UnlockAchievementCommand>());
            Assert.Null(Find("Quest/MunchkinGirl"));
        }

        [Fact]
        public void AQuestEntrySendsItsStartAndEndToAnalytics()
        {
            // The analytics record is cleared so only this entry's events are seen. Each event's
            // text up to its first comma is compared: the event name and the quest's full name.
            UnityEngine.Analytics.Analytics.Events.Clear();
            PlayQuestEntry(1);

            var sent = UnityEngine.Analytics.Analytics.Events.Where(e => e.StartsWith("Quest")).Select(e => e.Split(',')[0]);
            Assert.Equal(new[] { "QuestStart questFullName=Quest_1_1", "QuestEnd questFullName=Quest_1_1" }, sent);
        }

        [Fact]
        public void TheEndOfTheLastEntryEndsTheEvent()
        {
            // The intro goes on to the main menu meanwhile; it is over before the quest starts.
            GameHost.Frames(450);
            // Normal status is set again after the intro frames, before the quest starts.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Normal });
            PlayQuestEntry(1);
            // The quest is still running, yet the status after entry 1 is Normal.
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            run.Events.Clear();

            PlayQuestEntry(2);

            // Entry 2, the last, publishes one End conversation event for the quest. Its end saves
            // once, clears the current event while keeping it as LastEventInfo, empties CurEvent,
            // and pops the status back from the quest event type.
            var end = Assert.Single(run.Published<ConversationEvent>(), e => e.State == ConversationEventState.End);
            Assert.Equal(OZEventType.Quest, end.EventType);
            Assert.Equal("Quest/MunchkinGirl", end.EventInfo.Title);
            Assert.Single(run.Published<SaveAllDataCommand>());
            Assert.Null(EventManager.CurEventInfo);
            Assert.Equal("Quest/MunchkinGirl", EventManager.LastEventInfo.Title);
            Assert.Equal("", Var("CurEvent"));
            Assert.False(Quests.IsOnQuest);
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            var pop = run.Published<GameStatusChangedEvent>().Last();
            Assert.Equal(GameStatusChangeType.Pop, pop.ChangeType);
            Assert.Equal(OZEventType.Quest, pop.PrevEventType);
        }

        [Fact]
        public void ALoopDirectionPutsItselfBackSoItCanPlayAgain()
        {
            // Two rounds: the second start works only if the first end put Direction_1 back to
            // unassigned.
            for (int round = 0; round < 2; round++)
            {
                Assert.True(Condition("CheckDirectionEventCondition", "Direction_1_1"));
                Start("Direction/Tile_Direction");
                Assert.True(EventManager.DirectionManager.IsOnDirection);
                Assert.Equal("Direction_1", Var("CurDirectionEvent"));
                Assert.Equal("active", DialogueLua.GetQuestField("Direction_1", "State").AsString);
                PlayToEnd();

                Assert.False(EventManager.DirectionManager.IsOnDirection);
                Assert.Equal("unassigned", DialogueLua.GetQuestField("Direction_1", "State").AsString);
                Assert.Equal("", Var("CurDirectionEvent"));
            }
        }

        [Fact]
        public void ATutorialPlaysOnceWithoutLeavingNormalStatus()
        {
            // A tutorial starts without a status change and ends with its record marked success.
            // After that, its condition no longer allows it to start.
            Start("Tutorial/MunchkinGirl");

            Assert.Single(run.Published<TutorialStartEvent>());
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            Assert.Equal("Tutorial_1", EventManager.TutorialManager.CurTutorialInfo.MainName);
            Assert.Equal("active", DialogueLua.GetQuestField("Tutorial_1", "State").AsString);
            Assert.Empty(run.Published<TutorialEndEvent>());

            PlayToEnd();

            Assert.Single(run.Published<TutorialEndEvent>());
            Assert.Equal("success", DialogueLua.GetQuestField("Tutorial_1", "State").AsString);
            Assert.Equal(new[] { ConversationEventState.DialogueStart, ConversationEventState.DialogueEnd }, ConversationStates().FindAll(s => s != ConversationEventState.End));
            Assert.False(Condition("CheckTutorialEventCondition", "Tutorial_1_1"));
        }

        [Fact]
        public void ALoadRebuildsTheRunningQuestFromTheSavedDialogueData()
        {
            PlayQuestEntry(1);
            // Saving and then clearing the event data shows that the load rebuilds the running
            // quest from the saved dialogue data alone.
            run.Publish(new SaveGameDataCommand());
            run.Publish(new ResetAllEventDataCommand());
            Assert.False(Quests.IsOnQuest);
            Assert.Null(EventManager.CurEventInfo);
            Assert.Equal("", Var("CurQuestEvent"));

            run.Publish(new LoadGameDataCommand());

            Assert.True(Quests.IsOnQuest);
            Assert.Equal("Quest_1", Quests.CurQuestInfo.MainName);
            Assert.Equal(1, Quests.CurQuestInfo.CompletedEntryCount);
            Assert.Equal("Quest_1", Var("CurQuestEvent"));
            // After the load, the NPC offers entry 2, and the quest book has two active nodes with
            // only the first gained.
            Assert.Equal("Quest_1_2", Find("Quest/MunchkinGirl").QuestInfo.FullName);
            var book = run.Resolve<QuestUIViewModel>("QuestUI").QuestNodeCollection;
            Assert.Equal(new[] { true, false }, book.Where(n => n.IsActive).Select(n => n.IsGained));
        }

        [Fact]
        public void ARefreshOfAFinishedQuestLeavesNoQuestRunning()
        {
            // Every part of Quest_1 is success before the refresh, so the rebuilt manager has no
            // running quest.
            DialogueLua.SetQuestField("Quest_1", "State", "success");
            DialogueLua.SetQuestField("Quest_1", "Entry_1_State", "success");
            DialogueLua.SetQuestField("Quest_1", "Entry_2_State", "success");

            run.Publish(new RefreshAllEventDataCommand { QuestInfo = new OZQuestInfo("Quest_1") });

            Assert.False(Quests.IsOnQuest);
            Assert.Equal("", Var("CurQuestEvent"));
        }

        [Fact]
        public void PlayerGossipBarksInNormalStatusOnly()
        {
            var bark = player.GetComponentInChildren<OZBarkUI>();
            // In Event status the gossip command is ignored. After returning to the previous
            // status, Normal, the same command plays the bark.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            run.Publish(new StartPlayerGossipCommand { eventName = "GossipAuto/Player", speaker = player.transform, listener = player.transform, barkHistory = new BarkHistory(BarkOrder.Sequence) });
            GameHost.Frames(2);
            Assert.False(bark.IsPlaying);

            run.Publish(new GameStatusChangeToPrevStatusCommand());
            run.Publish(new StartPlayerGossipCommand { eventName = "GossipAuto/Player", speaker = player.transform, listener = player.transform, barkHistory = new BarkHistory(BarkOrder.Sequence) });
            GameHost.Frames(2);

            Assert.True(bark.IsPlaying);
            Assert.NotEmpty(bark.barkText.text);
        }

        [Fact]
        public void AddQuestNodeDrawsOneNodeAndFinishes()
        {
            PlayQuestEntry(1);

            // The book's active nodes after entry 1 are one gained out of two. The list is taken
            // only once, and the same node objects read as gained after entry 2.
            var book = run.Resolve<QuestUIViewModel>("QuestUI").QuestNodeCollection.Where(n => n.IsActive).ToList();
            Assert.Equal(new[] { true, false }, book.Select(n => n.IsGained));
            // Entry 1 finishes adding its node once and does not complete the quest UI.
            Assert.Single(run.Published<FinishAddQuestNodeCommand>());
            Assert.Empty(run.Published<CompleteQuestUICommand>());

            PlayQuestEntry(2);
            Assert.All(book, n => Assert.True(n.IsGained));
        }

        [Fact]
        public void QuestConditionsFollowTheQuestAndEntryStates()
        {
            // Behavior tree condition tasks are built by hand with shared values for Quest_1 entry
            // 1. OnUpdate is called directly, without a running tree.
            var active = new IsQuestActive { questName = new SharedString { Value = "Quest_1" } };
            var entryActive = new IsQuestEntryActive { questName = new SharedString { Value = "Quest_1" }, questEntry = new SharedInt { Value = 1 } };
            var entrySuccess = new IsQuestEntrySuccess { questName = new SharedString { Value = "Quest_1" }, questEntry = new SharedInt { Value = 1 } };
            var success = new IsQuestSuccess { questName = new SharedString { Value = "Quest_1" } };
            Assert.Equal(TaskStatus.Failure, active.OnUpdate());

            // Setup makes the quest and entry 1 active. Completing makes entry 1 successful, while
            // the quest as a whole is not yet a success because entry 2 remains.
            Quests.ExecuteSetupQuest(new OZEventSerial(1, 1));
            Assert.Equal(TaskStatus.Success, active.OnUpdate());
            Assert.Equal(TaskStatus.Success, entryActive.OnUpdate());
            Assert.Equal(TaskStatus.Failure, entrySuccess.OnUpdate());

            Quests.ExecuteCompleteQuest();
            Assert.Equal(TaskStatus.Success, entrySuccess.OnUpdate());
            Assert.Equal(TaskStatus.Failure, success.OnUpdate());
        }

        // ---- ambient player gossip ----

        [Fact]
        public void PlayerGossipBarksAboutTwoAndAHalfSecondsAfterTheLevelStartsInNormalStatus()
        {
            // Only the level's own player (under Characters) is wanted here.
            Object.Destroy(player);
            // Nine seconds of play reach BtnNewGame; the loop below then waits up to 2000 frames
            // for the level to report its start ready.
            Assert.True(GameHost.Run("seconds 9", System.IO.TextWriter.Null));
            Click("BtnNewGame");
            for (int i = 0; i < 2000 && !run.Published<LevelStartReadyEvent>().Any(e => e.State == LevelStartReadyEventState.End); i++) GameHost.Frames(1);
            Assert.Contains(run.Published<LevelStartReadyEvent>(), e => e.State == LevelStartReadyEventState.End);
            // Time is measured from the ready report: the bark must not be showing at 2.3 seconds
            // and must be showing by 2.7.
            float start = Time.time;
            // The bark checked is on the player placed under Characters, not on any other player
            // view in the scene.
            var bark = GameObject.FindObjectsOfType<OZPlayerView>().Single(v => v.transform.parent != null && v.transform.parent.name == "Characters").GetComponentInChildren<OZBarkUI>();
            while (Time.time < start + 2.3f) GameHost.Frames(1);
            Assert.False(bark.barkPanel.activeSelf);
            while (Time.time < start + 2.7f) GameHost.Frames(1);
            // The game is still in Normal status at this check, which is the only status in which
            // the bark plays.
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            Assert.True(bark.barkPanel.activeSelf);
            Assert.Equal("장작 패기 좋은 날이군.", bark.barkText.text);   // "GossipAuto/Player" in the fresh folder's language
        }
    }
}

/*
 * Drives a debug build of the game through text host commands and checks the debug UI. It covers
 * the root toggle, the five select buttons that each open their own panel next to the HUD panel,
 * and what each panel reads and writes. Each test builds a GameRun, lets the host play frames with
 * "seconds" lines, and clicks or types by object name. Results are then read from on-screen Text
 * components, Lua dialogue fields and the commands the run recorded as published.
 * Debug.isDebugBuild is a static flag set before the run is built, so Dispose resets it after each
 * test. Tests that inspect published commands clear run.Events first, so only the commands of the
 * action under test are counted.
 */
using System;
using System.IO;
using System.Linq;
using GameDataEditor;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Debug UI: the debug root and its panels in a debug build, driven by host commands.</summary>
    public class DebugUITests : IDisposable
    {
        // ---- helpers ----

        const string SecondLevel = "Level_East_YellowBrickRoad";

        /// <summary>One host command; a click or a typing on a missing or inactive object fails the test.</summary>
        static void Run(string line)
        {
            // The host writes its report into this writer. A report containing "no active" fails
            // the test, so a command aimed at a missing or inactive object cannot pass unnoticed.
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
        }

        /// <summary>A debug build from the start, played into the first level.</summary>
        static GameRun DebugRun()
        {
            // The flag is set before GameRun is constructed. ReleaseBuildHasNoDebugCanvas shows
            // that when the flag is false at that point, no debug root exists.
            Debug.isDebugBuild = true;
            var run = new GameRun();
            // Eight seconds of play reach the point where BtnNewGame can be clicked. Six more
            // seconds after the click let the first level, Level_East_TheEastCity, load; the
            // dialogue and dashboard panels later report that level.
            Run("seconds 8");
            Run("click BtnNewGame");
            Run("seconds 6");
            return run;
        }

        /// <summary>
        /// xUnit builds a fresh instance for each test and disposes it afterwards. Resetting here
        /// stops the debug flag carrying over into a later test that builds a GameRun without
        /// setting it.
        /// </summary>
        public void Dispose() { Debug.isDebugBuild = false; }

        /// <summary>
        /// The root is looked up anew on each access, so it reflects the scene after the latest
        /// command. It is null when no debug root was created.
        /// </summary>
        static DebugUIRootView Root { get { return UnityEngine.Object.FindObjectOfType<DebugUIRootView>(); } }
        static T Panel<T>() where T : BaseDebugUIView { return UnityEngine.Object.FindObjectOfType<T>(); }
        /// <summary>
        /// GameObject.Find matches either a slash-separated path of names or a plain name, among
        /// active objects only. A missing object makes this method throw instead of returning text.
        /// </summary>
        static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }
        /// <summary>
        /// Unlike Text, this tolerates a missing object and reports it as not shown.
        /// activeInHierarchy also requires every parent to be active, so a hidden uiContainer hides
        /// all of its children.
        /// </summary>
        static bool Shown(string path) { var go = GameObject.Find(path); return go != null && go.activeInHierarchy; }
        /// <summary>
        /// Reads one field of the Quest_1 record from the dialogue database as a string, e.g.
        /// "State" or "Entry_1_State".
        /// </summary>
        static string Quest(string field) { return DialogueLua.GetQuestField("Quest_1", field).AsString; }

        /// <summary>Opens the debug root's buttons and the panel of one of them.</summary>
        static void Open(string selectButton)
        {
            // BtnDebug toggles the select buttons, so clicking it while the container is visible
            // would hide it again. Checking first lets Open be called several times in one test,
            // as the dashboard test does after closing the dialogue panel.
            if (!Shown("DebugUIRoot/DebugBtnContainer")) Run("click BtnDebug");
            Run("click " + selectButton);
        }

        // ---- root ----

        [Fact]
        public void ReleaseBuildHasNoDebugCanvas()
        {
            // The flag is set explicitly rather than left to Dispose, so this test holds whatever
            // order the tests run in.
            Debug.isDebugBuild = false;
            new GameRun();
            Assert.Null(Root);
        }

        [Fact]
        public void RootButtonShowsTheSelectButtonsAndEachOpensItsOwnPanel()
        {
            DebugRun();
            // Right after the level loads, the select buttons are hidden. The root already holds
            // six panel view models: the five opened below plus the HUD.
            Assert.False(Shown("DebugUIRoot/DebugBtnContainer"));
            Assert.Equal(6, Root.DebugUIRoot.Collections.Count);

            Run("click BtnDebug");
            Assert.True(Shown("DebugUIRoot/DebugBtnContainer"));

            foreach (var pair in new[] { Tuple.Create("BtnDialogue", "DialogueDebugUI"), Tuple.Create("BtnDashBoard", "DashBoardDebugUI"),
                Tuple.Create("BtnData", "DataDebugUI"), Tuple.Create("BtnLevelSelection", "LevelSelectionDebugUI"), Tuple.Create("BtnLuaConsole", "LuaConsoleDebugUI") })
            {
                Run("click " + pair.Item1);
                // Collects the names of the view models whose IsActive is set and compares them as
                // sorted lists, so their order in Collections does not matter. For example, after
                // BtnData the list must be exactly DataDebugUIViewModel and HudDebugUIViewModel,
                // which proves a select button opens only its own panel.
                var open = Root.DebugUIRoot.Collections.Where(p => p.IsActive).Select(p => p.GetType().Name).ToList();
                Assert.Equal(new[] { pair.Item2 + "ViewModel", "HudDebugUIViewModel" }.OrderBy(n => n), open.OrderBy(n => n));
                Assert.True(Shown(pair.Item2 + "/uiContainer"));
                // Each panel is closed before the next button is clicked. Otherwise the previous
                // panel would stay in the open list and the exact comparison above would fail.
                Run("click " + pair.Item2 + "/uiContainer/BtnClose");
                Assert.False(Shown(pair.Item2 + "/uiContainer"));
            }

            // A second BtnDebug click hides the select buttons again, because the root button
            // works as a toggle.
            Run("click BtnDebug");
            Assert.False(Shown("DebugUIRoot/DebugBtnContainer"));
        }

        // ---- dialogue panel ----

        [Fact]
        public void DialoguePanelChangesThePlayerCharacterAndAQuestEntry()
        {
            var run = DebugRun();
            Open("BtnDialogue");
            // The dashboard has the same pnlLevel/TextLevel names, so the panel prefix is what
            // selects the dialogue panel's text.
            Assert.Equal("Level_East_TheEastCity", Text("DialogueDebugUI/uiContainer/pnlLevel/TextLevel"));
            Assert.Equal("Tinwoodman", Text("pnlMChar/TextMChar"));
            // Cleared so that Published below sees only the command caused by the character
            // button.
            run.Events.Clear();

            // btnRightMChar steps the character from Tinwoodman to Lion. The change must reach
            // three places: the published SetPlayerCharacterTypeCommand, the player view model,
            // and the Player actor's Lua CharacterType field.
            Run("click btnRightMChar");
            var player = run.Resolve<OZPlayerViewModel>("OZPlayer");
            Assert.Equal("Lion", Text("pnlMChar/TextMChar"));
            Assert.Equal(OZFellowName.Lion, run.Published<SetPlayerCharacterTypeCommand>().Single().CharacterType);
            Assert.Equal(OZFellowName.Lion, player.CharacterType);
            Assert.Equal("Lion", player.NameInOz);
            Assert.Equal("Lion", DialogueLua.GetActorField("Player", "CharacterType").AsString);

            // Typing 1 selects Quest_1, which has two entry rows: PnlEntry_2 is shown and
            // PnlEntry_3 is not.
            Run("type inputQuest 1");
            Assert.Equal("unassigned", Text("DialogueDebugUI/uiContainer/pnlQuestInfo/TextQuestState"));
            Assert.True(Shown("DialogueDebugUI/uiContainer/pnlQuestEntryContainer/PnlEntry_2"));
            Assert.False(Shown("DialogueDebugUI/uiContainer/pnlQuestEntryContainer/PnlEntry_3"));

            // Moving entry 1 to success turns the whole quest active and makes the state button
            // non-interactable. The refresh command it publishes rebuilds the quest manager with
            // one completed entry.
            Run("click DialogueDebugUI/uiContainer/pnlQuestEntryContainer/PnlEntry_1/btnRight");
            Assert.Equal("success", Quest("Entry_1_State"));
            Assert.Equal("active", Quest("State"));
            Assert.Equal("active", Text("DialogueDebugUI/uiContainer/pnlQuestInfo/TextQuestState"));
            // The lookup uses the bare name, so it finds the first active object called
            // btnRightQuestState.
            Assert.False(GameObject.Find("btnRightQuestState").GetComponent<Button>().interactable);
            Assert.Equal("Quest_1", run.Published<RefreshAllEventDataCommand>().Last().QuestInfo.MainName);
            var quests = run.Resolve<GameManagerViewModel>("GameManager").EventManager.QuestManager;
            Assert.True(quests.IsOnQuest);
            Assert.Equal("Quest_1", quests.CurQuestInfo.MainName);
            Assert.Equal(1, quests.CurQuestInfo.CompletedEntryCount);
        }

        [Fact]
        public void DialoguePanelWholeQuestStateCascadesToEveryEntry()
        {
            var run = DebugRun();
            Open("BtnDialogue");
            Run("type inputQuest 1");

            // Stepping the whole quest state forward from unassigned gives success, and that value
            // is written to every entry as well.
            Run("click btnRightQuestState");
            Assert.Equal("success", Quest("State"));
            Assert.Equal(new[] { "success", "success" }, new[] { Quest("Entry_1_State"), Quest("Entry_2_State") });
            Assert.Equal("success", Text("DialogueDebugUI/uiContainer/pnlQuestEntryContainer/PnlEntry_2/TextQuestEntryState"));
            // All entries done: the quest is not the current one.
            Assert.False(run.Resolve<GameManagerViewModel>("GameManager").EventManager.QuestManager.IsOnQuest);

            // The next step from success lands on unassigned, again for every entry. The refresh
            // it publishes carries no quest info at all.
            Run("click btnRightQuestState");
            Assert.Equal("unassigned", Quest("State"));
            Assert.Equal(new[] { "unassigned", "unassigned" }, new[] { Quest("Entry_1_State"), Quest("Entry_2_State") });
            Assert.Null(run.Published<RefreshAllEventDataCommand>().Last().QuestInfo);
        }

        [Fact]
        public void AQuestStateButtonThatThrowsIsLoggedAndThePanelGoesOn()
        {
            DebugRun();
            string logged = null;
            // Keeps the text of the last message that was logged as an exception.
            Application.logMessageReceived += (c, s, t) => { if (t == LogType.Exception) logged = c; };
            Open("BtnDialogue");
            // This quest number drives the state button into a Lua nil error. The panel logs that
            // error instead of letting it escape the click.
            Run("type inputQuest 99");

            Run("click btnRightQuestState");
            Assert.Contains("'nil'", logged);
            // Selecting Quest_1 afterwards still fills in the state text, which shows the panel
            // keeps working after the error.
            Run("type inputQuest 1");
            Assert.Equal("unassigned", Text("DialogueDebugUI/uiContainer/pnlQuestInfo/TextQuestState"));
        }

        // ---- dashboard ----

        [Fact]
        public void DashBoardShowsLevelPhaseStatusAndTheQuestWhenOpened()
        {
            DebugRun();
            Open("BtnDashBoard");
            // Every dashboard text is read under this prefix because the dialogue panel has
            // objects with the same names.
            const string P = "DashBoardDebugUI/uiContainer/";
            Assert.Equal("Level_East_TheEastCity", Text(P + "pnlLevel/TextLevel"));
            // A fresh level reads phase 0 in Normal state with no quest, so the quest text is
            // empty and no entry rows are shown.
            Assert.Equal("0", Text(P + "pnlPhase/TextPhase"));
            Assert.Equal("Normal", Text(P + "pnlGameState/TextGameState"));
            Assert.True(string.IsNullOrEmpty(Text(P + "pnlQuestInfo/TextQuest")));
            Assert.False(Shown(P + "pnlQuestEntryContainer/PnlEntry_1"));
            // The dashboard is closed here because its texts are filled when it opens; the second
            // opening below relies on that.
            Run("click " + P + "BtnClose");

            // A quest under way (set through the dialogue panel) shows on the next opening.
            Open("BtnDialogue");
            Run("type inputQuest 1");
            Run("click DialogueDebugUI/uiContainer/pnlQuestEntryContainer/PnlEntry_1/btnRight");
            Run("click DialogueDebugUI/uiContainer/BtnClose");
            Open("BtnDashBoard");
            // After entry 1 of Quest_1 succeeds, the quest reads active and entry 2 unassigned,
            // with quest type Linear. The stone size 2 and completed count 1 here equal Quest_1's
            // two entries and its one finished entry.
            Assert.Equal("Quest_1", Text(P + "pnlQuestInfo/TextQuest"));
            Assert.Equal("active", Text(P + "pnlQuestInfo/TextQuestState"));
            Assert.Equal("success", Text(P + "pnlQuestEntryContainer/PnlEntry_1/TextQuestEntryState"));
            Assert.Equal("unassigned", Text(P + "pnlQuestEntryContainer/PnlEntry_2/TextQuestEntryState"));
            Assert.False(Shown(P + "pnlQuestEntryContainer/PnlEntry_3"));
            Assert.Equal("Linear", Text(P + "pnlQuestType/TextQuestType"));
            Assert.Equal("2", Text(P + "pnlStoneSize/TextStoneSize"));
            Assert.Equal("1", Text(P + "pnlCompletedStoneCount/TextCompletedStoneCount"));
        }

        // ---- data panel ----

        [Fact]
        public void DataPanelSavesAndResets()
        {
            var run = DebugRun();
            // Path of the save file in the documents folder; it is read back after each button to
            // see what save and reset wrote.
            var saveFile = MMTools.GetPathForDocumentsFile(ResourceManager.SAVE_FILE_PATH + ResourceManager.SAVE_FILE_NAME);
            // Save data from the game data store. The starting endingCount is kept so the test can
            // show that the reset restores it.
            var saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData);
            var defaultEnding = saveData.endingCount;
            Open("BtnData");
            // A variable set just before the save must appear in the written file, showing that
            // the save reads the live Lua state.
            DialogueLua.SetVariable("CurEvent", "GossipTouch/MunchkinGirl");
            run.Events.Clear();

            Run("click btnGameDataSave");
            // One second of play is allowed after each button before the file and data are
            // checked.
            Run("seconds 1");
            Assert.Single(run.Published<SaveAllDataCommand>());
            Assert.Contains("GossipTouch/MunchkinGirl", File.ReadAllText(saveFile));

            // Raising endingCount by 2 makes the reset observable. Afterwards endingCount must be
            // back at its default, the save file empty, CurEvent cleared, and the published reset
            // must have DebugMode set.
            saveData.endingCount = defaultEnding + 2;
            Run("click btnGameDataReset");
            Run("seconds 1");
            Assert.True(run.Published<ResetAllDataCommand>().Single().DebugMode);
            Assert.Equal("", File.ReadAllText(saveFile));
            Assert.Equal(defaultEnding, saveData.endingCount);
            Assert.True(MMTools.IsNullOrEmptyOrNil(DialogueLua.GetVariable("CurEvent").AsString));
        }

        // ---- level selection ----

        [Fact]
        public void LevelSelectionListsTheLevelsAndMovesToTheSecond()
        {
            var run = DebugRun();
            Open("BtnLevelSelection");
            // Child names of the button container, in order: one button per level, covering the
            // first and second levels.
            var buttons = GameObject.Find("LevelSelectionDebugUI/uiContainer/LevelBtnContainer").transform.Cast<Transform>().Select(t => t.name);
            Assert.Equal(new[] { "BtnTheEastCity", "BtnYellowBrickRoad" }, buttons);
            run.Events.Clear();

            // The transition unloads the current level and carries the scene parameter DEBUG in
            // its level settings. Six seconds later the second level is loaded, CurLevelName holds
            // its name, and the first level's root object is gone.
            Run("click BtnYellowBrickRoad");
            var transition = run.Published<SceneTransitionCommand>().Single();
            Assert.Equal("Level_East_TheEastCity", transition.UnloadSceneName);
            Assert.Equal("DEBUG", ((LevelSceneSettings)transition.SceneSettings).sceneParameter);
            Run("seconds 6");
            Assert.Equal(SecondLevel, DialogueLua.GetVariable("CurLevelName").AsString);
            Assert.NotNull(GameObject.Find(SecondLevel));
            Assert.Null(GameObject.Find("Level_East_TheEastCity"));
        }

        // ---- HUD ----

        [Fact]
        public void HudShowsFramesPerSecondAndVersion()
        {
            DebugRun();
            Assert.True(Shown("HudDebugUI/uiContainer"));
            // The exact text, with one decimal after FPS, depends on the host's frame rate reading
            // 30.
            Assert.Equal("FPS : 30.0", Text("HudDebugUI/uiContainer/textFPS"));
            Assert.Equal("v1.3.2", Text("HudDebugUI/uiContainer/textVersion"));
            Assert.Equal("Mode : Play", Text("HudDebugUI/uiContainer/textMode"));
        }

        // ---- Lua console ----

        [Fact]
        public void LuaConsoleRunsALineAndShowsItsResultAndAnEmptyLineDoesNothing()
        {
            var run = DebugRun();
            Open("BtnLuaConsole");
            run.Events.Clear();

            // Typing into inputLua runs the line as Lua. An assignment changes the Phase variable,
            // an expression shows its value in textResult, and the input field is cleared
            // afterwards.
            Run("type inputLua Variable[\"Phase\"] = \"3\"");
            Assert.Equal("3", DialogueLua.GetVariable("Phase").AsString);
            Run("type inputLua Variable[\"Phase\"] .. \"!\"");
            Assert.Equal("3!", Text("textResult"));
            Assert.Equal("", GameObject.Find("inputLua").GetComponent<InputField>().text);
            // Each of the two lines run so far published one
            // EventConditionDataChangedFromDebugEvent.
            Assert.Equal(2, run.Published<EventConditionDataChangedFromDebugEvent>().Count);

            // An empty line, whether typed or run with the button, changes neither the last result
            // nor the event count.
            Run("type inputLua");
            Run("click btnRun");
            Assert.Equal("3!", Text("textResult"));
            Assert.Equal(2, run.Published<EventConditionDataChangedFromDebugEvent>().Count);

            // The run button runs what is typed without Enter; a Lua error is shown, not thrown.
            GameObject.Find("inputLua").GetComponent<InputField>().text = "1 +";
            // "1 +" is incomplete Lua, so the result text starts with the Error prefix.
            Run("click btnRun");
            Assert.StartsWith("Error : ", Text("textResult"));
        }
    }
}

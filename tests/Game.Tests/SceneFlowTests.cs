/*
 * Plays the game through host text commands ("seconds N", "click", "key") and direct kernel
 * publishes, then checks scenes, status, DialogueLua variables, GDE data and dumped UI text. Every
 * test boots its own GameRun. The helpers read state back through the kernel container, the GDE
 * helper singleton and scene-path lookups. Flow reduces the recorded events to short tags, so
 * whole transition sequences can be compared in order. NewGame is the shared path from boot into
 * the first level, and the Continue check reuses a work folder to act as a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameDataEditor;
using Host;
using PixelCrushers.DialogueSystem;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Scenes and flow, driven by host commands as a script would.</summary>
    public class SceneFlowTests
    {
        // ---- helpers ----

        const string FirstLevel = "Level_East_TheEastCity";
        /// <summary>
        /// Two tests walk from FirstLevel into SecondLevel and expect the player to arrive at
        /// SecondLevel's Entrance_YellowBrickRoad_TheEastCity.
        /// </summary>
        const string SecondLevel = "Level_East_YellowBrickRoad";

        /// <summary>One host command; a click on a missing or inactive button fails the test.</summary>
        static void Run(string line)
        {
            // Host output is captured per command, and only the "no active" message is checked, so
            // other output never fails a test.
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
        }

        /// <summary>
        /// GDE records are read by item key through the auto-singleton helper; SaveData is a
        /// shortcut to the save record.
        /// </summary>
        static T Gde<T>(string key) where T : IGDEData { return AutoSingletonManager<GDEHelper>.Instance.GetData<T>(key); }
        static GDEGame_SaveDataData SaveData { get { return Gde<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData); } }
        static string Text(string key, string lang)
        {
            var data = Gde<GDEGame_LocalizedTextData>(key);
            // The localized text record has one property per language code, so the language is
            // picked by reflection; for an unknown code GetProperty returns null and the GetValue
            // call throws.
            return (string)typeof(GDEGame_LocalizedTextData).GetProperty(lang).GetValue(data);
        }

        /// <summary>
        /// Scene names in the order the service lists them; comparing with arrays through
        /// Assert.Equal therefore checks order as well as contents.
        /// </summary>
        static List<string> LoadedScenes(GameRun run) { return run.Resolve<SceneManagementService>().LoadedScenes.Select(s => s.Name).ToList(); }
        static MainMenuRootViewModel MainMenuRoot(GameRun run) { return run.Resolve<MainMenuRootViewModel>("MainMenuRoot"); }
        static GameStatus Status(GameRun run) { return run.Resolve<GameManagerViewModel>("GameManager").GameStatus; }
        /// <summary>The player as the game finds it; it must stand in the level's character folder.</summary>
        static Vector3 PlayerIso(string level)
        {
            var player = MMTools.GetObject(MMObjectType.Character, "Player");
            Assert.NotNull(player);
            // The parent check ties the player to this level's character folder, so a player left
            // under another root fails even when it stands at the right position.
            Assert.Same(GameObject.Find(level + "/_GameSceneRoot/Field/Characters").transform, player.transform.parent);
            return player.GetComponent<IsoObject>().Position;
        }
        static Vector3 EntranceIso(string level, string entrance)
        {
            // Entrances are found by full scene path; if an entrance is missing, Find returns null
            // and GetComponent throws.
            return GameObject.Find(level + "/_GameSceneRoot/Field/Positions/Entrances/" + entrance).GetComponent<IsoObject>().Position;
        }

        /// <summary>The scene-flow events in publish order, as short names ("Loaded:MainMenuScene", "LoadingEnd:...").</summary>
        static List<string> Flow(GameRun run)
        {
            var flow = new List<string>();
            foreach (var e in run.Events)
            {
                // Only the Loaded and Destructed scene states are kept, and the level events get
                // their state appended, which gives tags such as LevelEndStart or LevelStartEnd.
                if (e is SceneLoaderEvent s && (s.State == SceneState.Loaded || s.State == SceneState.Destructed)) flow.Add(s.State + ":" + s.Name);
                else if (e is LoadingStartEvent) flow.Add("LoadingStart");
                else if (e is LoadingEndEvent l) flow.Add("LoadingEnd:" + l.NextLevel);
                else if (e is SceneSetupEvent u && u.State == SceneSetupEventState.End) flow.Add("SetupEnd");
                else if (e is LevelEndReadyEvent r) flow.Add("LevelEnd" + r.State);
                else if (e is LevelStartReadyEvent b) flow.Add("LevelStart" + b.State);
                else if (e is SceneEndReadyEvent) flow.Add("SceneEndReady");
                else if (e is UnloadSceneCommand uc) flow.Add("Unload:" + uc.SceneName);
                else if (e is LoadSceneCommand lc) flow.Add("Load:" + lc.SceneName);
                else if (e is ClearResourceEvent c) flow.Add("Clear:" + c.sceneTransitionType);
                else if (e is CameraFilterCommand) flow.Add("Fade");
            }
            return flow;
        }

        /// <summary>From boot through the intro to the main menu, then New Game into the first level.</summary>
        static GameRun NewGame(Action<GameRun> booted = null)
        {
            var run = new GameRun();
            // The callback runs right after boot, before any seconds pass, so any subscription it
            // makes sees every later event.
            if (booted != null) booted(run);
            // Nine seconds are expected to bring up the main menu; the Clear that follows leaves
            // only events from the New Game click onward.
            Run("seconds 9");
            run.Events.Clear();
            Run("click BtnNewGame");
            // Six seconds cover the black-screen transition and the level start, which another
            // test times at about three seconds between its Start and End events.
            Run("seconds 6");
            return run;
        }

        // ---- intro ----

        [Fact]
        public void IntroShowsBothLogosThenTheHeadphoneHintInTheStoredLanguageThenTheMainMenu()
        {
            // The system language is process-wide state, so it is saved here and restored in
            // finally for the tests that run after this one.
            var device = Application.systemLanguage;
            try
            {
                // A fresh folder stores the device's language; the hint must follow it, not the default.
                Application.systemLanguage = SystemLanguage.Japanese;
                var run = new GameRun();
                // The stored code must match the property name that Text reads below.
                Assert.Equal("jp", Gde<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language);

                // Timeline after boot: at one second only the first logo shows, at three only the
                // second, and at five only the headphone hint; by then the GDE data load command
                // has been published once.
                Run("seconds 1");
                var intro = GameHost.Dump("IntroScene");
                Assert.Contains("ImgWelraviaLogo", intro);
                Assert.DoesNotContain("ImgGSLogo", intro);
                Assert.Single(run.Published<LoadGDEDataCommand>());

                Run("seconds 2");
                intro = GameHost.Dump("IntroScene");
                Assert.Contains("ImgGSLogo", intro);
                Assert.DoesNotContain("ImgWelraviaLogo", intro);

                Run("seconds 2");
                intro = GameHost.Dump("IntroScene");
                var hint = Text(GDEItemKeys.Game_LocalizedText_Local_Intro_Headphone, "jp");
                Assert.False(string.IsNullOrEmpty(hint));
                // The closing quote in the expected string keeps a longer text from matching as
                // well.
                Assert.Contains("Text [TextMeshProUGUI text=\"" + hint + "\"", intro);
                Assert.DoesNotContain("ImgGSLogo", intro);
                Assert.Equal(new[] { "IntroScene" }, LoadedScenes(run));

                // Cleared so that the flow below starts at the end of the intro.
                run.Events.Clear();
                Run("seconds 5");

                var transition = Assert.Single(run.Published<SceneTransitionCommand>());
                Assert.Equal(("IntroScene", "MainMenuScene", LoadingType.BlackScreen), (transition.UnloadSceneName, transition.LoadSceneName, transition.LoadingType));
                // The expected order has LoadingScene loaded while MainMenuScene is still loading,
                // setup ending before MainMenuScene reports Loaded, and LoadingScene unloaded
                // before LoadingEnd; SceneEndReady and Clear tags are filtered out and not checked
                // here.
                Assert.Equal(new[] { "Unload:IntroScene", "Destructed:IntroScene", "Load:LoadingScene", "LoadingStart", "Load:MainMenuScene", "Loaded:LoadingScene",
                    "SetupEnd", "Loaded:MainMenuScene", "Unload:LoadingScene", "Destructed:LoadingScene", "LoadingEnd:MainMenuScene" },
                    Flow(run).Where(f => f != "SceneEndReady" && !f.StartsWith("Clear")));
                Assert.Equal(new[] { "MainMenuScene" }, LoadedScenes(run));
                Assert.Equal(GameStatus.MainMenu, Status(run));
                Assert.Contains("BtnNewGame [Button interactable=True]", GameHost.Dump("MainMenuScene"));
            }
            finally { Application.systemLanguage = device; }
        }

        // ---- transition through LoadingScene ----

        [Fact]
        public void LevelToLevelFadesEndsTheLevelUnloadsClearsAndLoadsTheTargetThroughLoadingScene_EmptyNameDoesNothing()
        {
            var run = NewGame();
            Assert.Equal(new[] { FirstLevel }, LoadedScenes(run));

            // An empty scene name: nothing is ended, unloaded or loaded.
            run.Events.Clear();
            // Both cases are covered: the first command has an empty unload name, and the second
            // has a null load name; the three seconds give either one time to act.
            run.Publish(new SceneTransitionCommand { UnloadSceneName = "", LoadSceneName = SecondLevel, IsFadeOut = true });
            run.Publish(new SceneTransitionCommand { UnloadSceneName = FirstLevel, LoadSceneName = null });
            Run("seconds 3");
            Assert.Empty(Flow(run));
            Assert.Equal(new[] { FirstLevel }, LoadedScenes(run));

            // As a portal sends it: fade, hint screen, the old level as prevScene.
            var settings = new LevelSceneSettings { prevScene = FirstLevel };
            // This command drives the full sequence checked below, and its settings object must
            // reach the second level's LoadSceneCommand as the same instance.
            run.Publish(new SceneTransitionCommand { UnloadSceneName = FirstLevel, LoadSceneName = SecondLevel, LoadingType = LoadingType.Hint, IsFadeOut = true, SceneSettings = settings });
            Run("seconds 1");
            // Still fading: the level stays until the screen is black.
            var fade = Assert.Single(run.Published<CameraFilterCommand>());
            // The fade to black lasts 1.5 seconds. One second in, only the level-end Start has
            // fired, so the first level is still loaded and the status already reads LevelLoading.
            Assert.Equal((Color.black, 1.5f), (fade.Color, fade.Duration));
            // The field camera's filter takes it: two thirds of the way from gray to black.
            var filter = Camera.main.GetComponent<CameraFilter>();
            Assert.False(filter.filterEnd);
            // The red channel range of 0.1 to 0.25 is the tolerance around that point, and
            // filterEnd is still false.
            Assert.InRange(filter.filterColor.r, 0.1f, 0.25f);
            Assert.Equal(new[] { "LevelEndStart", "Fade" }, Flow(run));
            Assert.Equal(GameStatus.LevelLoading, Status(run));
            Assert.Equal(new[] { FirstLevel }, LoadedScenes(run));

            // Eight more seconds let the whole transition run. LevelEndEnd and SceneEndReady come
            // before the unload, and the LevelToLevel resource clear comes between the old level's
            // destruction and LoadingScene's load. LevelStart comes only after LoadingEnd.
            Run("seconds 8");
            Assert.Equal(new[] { "LevelEndStart", "Fade", "LevelEndEnd", "SceneEndReady", "Unload:" + FirstLevel, "Destructed:" + FirstLevel,
                "Clear:LevelToLevel", "Load:LoadingScene", "LoadingStart", "Load:" + SecondLevel, "Loaded:LoadingScene", "Loaded:" + SecondLevel,
                "SetupEnd", "Unload:LoadingScene", "Destructed:LoadingScene", "LoadingEnd:" + SecondLevel, "LevelStartStart", "LevelStartEnd" }, Flow(run));
            // LoadingScene gets its own settings, built from the command's previous and next scene
            // names and loading type.
            var loading = (LoadingSceneSettings)run.Published<LoadSceneCommand>().Single(c => c.SceneName == "LoadingScene").Settings;
            Assert.Equal((FirstLevel, SecondLevel, LoadingType.Hint), (loading.prevScene, loading.nextScene, loading.loadingType));
            Assert.Same(settings, run.Published<LoadSceneCommand>().Single(c => c.SceneName == SecondLevel).Settings);
            Assert.Equal(new[] { SecondLevel }, LoadedScenes(run));
            // The level-to-level status is restored once the new level starts.
            Assert.Equal(GameStatus.Normal, Status(run));
            // CurLevelName in the DialogueLua state follows the level that has just started.
            Assert.Equal(SecondLevel, DialogueLua.GetVariable("CurLevelName").AsString);
            // The entrance that names the previous level is taken.
            Assert.Equal(EntranceIso(SecondLevel, "Entrance_YellowBrickRoad_TheEastCity"), PlayerIso(SecondLevel));
        }

        // ---- level set-up and start; New Game and Continue ----

        [Fact]
        public void NewGameStartsTheFirstLevelAtItsEntrance_ContinueInALaterRunReturnsToTheSavedLevelAndPosition()
        {
            var startTimes = new List<float>();
            // Start times are taken with Time.time from a subscription made right after boot,
            // before any level event can fire.
            var run = NewGame(r => uFrameKernel.EventAggregator.GetEvent<LevelStartReadyEvent>().Subscribe(e => startTimes.Add(Time.time)));

            var transition = Assert.Single(run.Published<SceneTransitionCommand>());
            Assert.Equal(("MainMenuScene", FirstLevel, LoadingType.BlackScreen), (transition.UnloadSceneName, transition.LoadSceneName, transition.LoadingType));
            Assert.Equal(new[] { FirstLevel }, LoadedScenes(run));
            Assert.Equal(FirstLevel, DialogueLua.GetVariable("CurLevelName").AsString);
            // LevelGroup and WorldGroup are read from the level's location fields and must be
            // copied into CurLevelGroup and CurWorldGroup on start.
            var group = DialogueLua.GetLocationField(FirstLevel, "LevelGroup").AsString;
            Assert.False(string.IsNullOrEmpty(group));
            Assert.Equal(group, DialogueLua.GetVariable("CurLevelGroup").AsString);
            Assert.Equal(DialogueLua.GetLocationField(FirstLevel, "WorldGroup").AsString, DialogueLua.GetVariable("CurWorldGroup").AsString);
            Assert.Equal(EntranceIso(FirstLevel, "Entrance_TheEastCity"), PlayerIso(FirstLevel));

            var flow = Flow(run);
            // Only the tail from LoadingEnd on is compared, so nothing may come between loading
            // end and the two level-start events.
            Assert.Equal(new[] { "LoadingEnd:" + FirstLevel, "LevelStartStart", "LevelStartEnd" }, flow.Skip(flow.IndexOf("LoadingEnd:" + FirstLevel)));
            var start = run.Published<LevelStartReadyEvent>();
            Assert.Equal(new[] { LevelStartReadyEventState.Start, LevelStartReadyEventState.End }, start.Select(e => e.State));
            Assert.Equal(FirstLevel, start[0].LevelScene.Name);
            // The End event of the first level entered in this run carries IsFirstLevelSincePlay.
            Assert.True(start[1].IsFirstLevelSincePlay);
            // About three seconds must separate Start and End; the range allows for frame steps.
            Assert.InRange(startTimes[1] - startTimes[0], 2.8f, 3f);
            // The status turns Normal before Start is published.
            var normal = run.Events.FindIndex(e => e is GameStatusChangedEvent g && g.Status == GameStatus.Normal);
            Assert.InRange(normal, 0, run.Events.IndexOf(start[0]));
            Assert.Equal(GameStatus.Normal, Status(run));

            // Walk on into the second level, step away from its entrance and save there.
            run.Publish(new SceneTransitionCommand { UnloadSceneName = FirstLevel, LoadSceneName = SecondLevel, LoadingType = LoadingType.Hint, IsFadeOut = true, SceneSettings = new LevelSceneSettings { prevScene = FirstLevel } });
            Run("seconds 9");
            Assert.Equal(new[] { SecondLevel }, LoadedScenes(run));
            var saved = new Vector3(7, 3, 0);
            // The player is moved after arriving, so the saved position differs from the entrance
            // position.
            OZTools.Player.IsoObject.Position = saved;
            run.Publish(new SaveGameDataCommand { ShouldSavePlayerPosition = true, UseSystemMessage = true });

            // A later run: the same work folder, after another run dropped what PlayerPrefs held in memory.
            new GameRun(1);
            // The one-frame run boots in its own folder first; the second run then boots on the
            // earlier folder, so the save must be read back from it.
            var second = new GameRun(3, run.WorkFolder);
            Run("seconds 9");
            // On a fresh folder the credits test finds Continue disabled; here a save exists, so
            // it must be enabled.
            Assert.Contains("BtnContinue [Button interactable=True]", GameHost.Dump("MainMenuScene"));
            second.Events.Clear();
            Run("click BtnContinue");
            Run("seconds 6");

            // Continue reloads all data once, then goes through the hint loading screen straight
            // to the saved level, where the player stands at the saved position rather than at an
            // entrance.
            Assert.Single(second.Published<ReloadAllDataCommand>());
            var cont = Assert.Single(second.Published<SceneTransitionCommand>());
            Assert.Equal(("MainMenuScene", SecondLevel, LoadingType.Hint), (cont.UnloadSceneName, cont.LoadSceneName, cont.LoadingType));
            Assert.Equal(new[] { SecondLevel }, LoadedScenes(second));
            Assert.Equal(SecondLevel, DialogueLua.GetVariable("CurLevelName").AsString);
            Assert.Equal(saved, PlayerIso(SecondLevel));
            Assert.Equal(new[] { LevelStartReadyEventState.Start, LevelStartReadyEventState.End }, second.Published<LevelStartReadyEvent>().Select(e => e.State));
            // In this later run the main menu no longer counts as the first since login.
            Assert.False(MainMenuRoot(second).IsFirstMainMenuSinceLogin);
        }

        // ---- main menu screens and the quit popup ----

        [Fact]
        public void CreditsOpenAndCloseByButtonAndBackKey_BackKeyOnTheMenuAsksToQuit()
        {
            var run = new GameRun();
            Run("seconds 9");
            // Nine seconds after boot, the menu screen is the main menu's current screen.
            Assert.Equal(typeof(MenuScreenViewModel), MainMenuRoot(run).CurrentScreenType);
            // No save yet: Continue cannot be pressed.
            Assert.Contains("BtnContinue [Button interactable=False]", GameHost.Dump("MainMenuScene"));

            run.Events.Clear();
            Run("click BtnCredit");
            // The Credit button publishes one screen request whose argument is the credit
            // view-model type, and the root's current screen follows it.
            Assert.Equal(typeof(CreditScreenViewModel), Assert.Single(run.Published<RequestMainMenuScreenCommand>()).Argument);
            Assert.Equal(typeof(CreditScreenViewModel), MainMenuRoot(run).CurrentScreenType);
            Assert.Contains("ScrollPanel", GameHost.Dump("CreditScreenView"));
            // While the credits are open, the menu buttons are absent from the MainMenuScene dump.
            Assert.DoesNotContain("BtnNewGame", GameHost.Dump("MainMenuScene"));

            // Buttons are addressed by name, or by a path of names when they are nested.
            Run("click CreditScreenView/uiContainer/CloseButton");
            Assert.Equal(typeof(MenuScreenViewModel), MainMenuRoot(run).CurrentScreenType);
            Assert.DoesNotContain("ScrollPanel", GameHost.Dump("MainMenuScene"));
            Assert.Contains("BtnNewGame", GameHost.Dump("MainMenuScene"));

            // The back key closes the open screen first.
            Run("click BtnCredit");
            run.Events.Clear();
            // Events were cleared after reopening the credits, so the empty popup check covers
            // only this Escape press.
            Run("key Escape");
            Assert.Equal(typeof(MenuScreenViewModel), MainMenuRoot(run).CurrentScreenType);
            Assert.Empty(run.Published<ShowModalPopupCommand>());

            // On the menu itself it asks before quitting; No only dismisses the popup.
            Run("key Escape");
            // The second Escape, with the menu screen current, publishes exactly one modal popup
            // command, whose header is the quit header in the current language.
            var popup = Assert.Single(run.Published<ShowModalPopupCommand>());
            var header = Text(GDEItemKeys.Game_LocalizedText_Local_UI_Popup_Quit_Header, Localization.Language);
            Assert.Equal(header, popup.header);
            Assert.Contains("TextHeader [TextMeshProUGUI text=\"" + header + "\"", GameHost.Dump("ModalPopupUIView"));
            // No leaves QuitRequested false, removes the popup panel from the dump and keeps the
            // status at MainMenu.
            Run("click ModalPopupUIView/PnlPopup/PnlBack/BtnGroup/BtnNo");
            Assert.False(Application.QuitRequested);
            Assert.DoesNotContain("PnlPopup", GameHost.Dump("ModalPopupUIView"));
            Assert.Equal(GameStatus.MainMenu, Status(run));
        }

        [Fact]
        public void TheMenusLanguageButtonOpensTheLanguagePicker()
        {
            new GameRun();
            Run("seconds 9");
            Run("click BtnLanguage");
            Assert.Contains("ToggleEnglish", GameHost.Dump("LanguageUIView"));
        }

        // ---- credits ----

        [Fact]
        public void CreditsShowLocalisedHeadersAndTheVersion()
        {
            new GameRun();
            Run("seconds 9");
            Run("click BtnCredit");

            var dump = GameHost.Dump("CreditScreenView");
            // Headers are compared in whatever language Localization reports, so the check holds
            // for whichever language the fresh folder stored.
            var lang = Localization.Language;
            // Each pair links a credits member panel to the key of its header text; each header is
            // dumped on its own path, so a text can't match under a different member.
            foreach (var (member, key) in new[] {
                ("Director", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Directer),
                ("Artist", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Artist),
                ("Developer", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_Developer),
                ("GameDesigner", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_GameDesigner),
                ("QA", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_QA),
                ("MusicNSound", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_MusicNSound),
                ("SpecialThanksTo", GDEItemKeys.Game_LocalizedText_Local_Credit_Header_SpeacialThanksTo) })
            {
                var text = Text(key, lang);
                Assert.False(string.IsNullOrEmpty(text), member);
                var header = GameHost.Dump("ScrollPanel/PnlCreditMenu/Member/" + member + "/Header");
                Assert.Contains("Header [TextMeshProUGUI text=\"" + text + "\"", header);
            }
            // The remaining checks run on the full credit view dump, for the version line and for
            // which name entries appear.
            Assert.Contains("TextVersion [TextMeshProUGUI text=\"v1.3.2\"", dump);
            Assert.Contains("Name_Dorvivex", dump);
            Assert.DoesNotContain("Name_Dallalia", dump);
            Assert.DoesNotContain("DevByPubBy", dump);

        }

        // ---- object pools ----

        [Fact]
        public void PoolsHandOutPreferringTheCacheKeyTakeObjectsBackAndShrinkIntoNpcOnAWorldChange()
        {
            // One frame is enough, because this test needs only the pooling manager singleton and
            // not the intro.
            new GameRun(1);
            var pools = ObjectPoolingManager.Instance;
            var prefab = new GameObject("Guard");

            // A second CreatePool with a used name returns false and leaves the first pool as it
            // was: two hidden objects under a pool root, which sits under the manager.
            Assert.True(pools.CreatePool("Guards", prefab, 2, 5, true));
            Assert.False(pools.CreatePool("Guards", new GameObject("Other"), 4, 5, true));
            var pool = pools.GetObjectPool("Guards");
            Assert.Equal(2, pool.pooledObjects.Count);
            Assert.All(pool.pooledObjects, o => { Assert.False(o.activeSelf); Assert.Same(pool.poolRoot.transform, o.transform.parent); });
            Assert.Same(pools.transform, pool.poolRoot.transform.parent);

            // Get: the object named as the cache key, else the last one; nothing from an empty or unknown pool.
            var named = pool.pooledObjects[0];
            named.name = "Guard_A";
            var last = pool.pooledObjects[1];
            // Trace with two pooled objects: the key Guard_A takes the renamed first one, and the
            // unmatched Guard_Z takes the last. The pool is then empty, so a third Get returns
            // null, as does a Get on a pool that was never made.
            Assert.Same(named, pools.GetObject("Guards", "Guard_A"));
            Assert.Same(last, pools.GetObject("Guards", "Guard_Z"));
            Assert.Null(pools.GetObject("Guards", "Guard_A"));
            Assert.Null(pools.GetObject("NoSuchPool", "Guard_A"));

            // Push back: hidden under the pool root; an unknown pool is made on the way.
            named.SetActive(true);
            named.transform.SetParent(null);
            // Pushing an object back hides it again and re-parents it under the pool root, leaving
            // that one object in the pool.
            pools.PushToObjectPool("Guards", named, "Guard_A");
            Assert.False(named.activeSelf);
            Assert.Same(pool.poolRoot.transform, named.transform.parent);
            Assert.Same(named, Assert.Single(pool.pooledObjects));
            var stray = new GameObject("Stray");
            // Pushing to the unknown name Strays creates that pool, holding only the pushed
            // object.
            pools.PushToObjectPool("Strays", stray, "Stray");
            Assert.Same(stray, Assert.Single(pools.GetObjectPool("Strays").pooledObjects));

            // A world-to-world change: shrinking pools hand their objects to NPC and go; Player and NPC stay.
            var npcCount = pools.GetObjectPool("NPC").pooledObjects.Count;
            AutoSingletonManager<ResourceManager>.Instance.ClearResources(SceneTransitionType.WorldToWorld);
            // One frame is stepped so that the removed Guards root no longer shows among the
            // manager's children.
            GameHost.Frames(1);
            Assert.Null(pools.GetObjectPool("Guards"));
            Assert.Null(pools.GetObjectPool("Strays"));
            Assert.Null(pools.transform.Find("Guards"));
            Assert.NotNull(pools.GetObjectPool("Player"));
            var npc = pools.GetObjectPool("NPC");
            // Worked number: Guards held one object (named) and Strays held one (stray), so NPC
            // grows by exactly two, and both objects now sit under NPC's root.
            Assert.Equal(npcCount + 2, npc.pooledObjects.Count);
            Assert.Same(npc.poolRoot.transform, named.transform.parent);
            Assert.Same(npc.poolRoot.transform, stray.transform.parent);

            // Any other change keeps the pools.
            pools.CreatePool("Guards", prefab, 1, 5, true);
            // A LevelToLevel clear must leave the recreated Guards pool in place.
            AutoSingletonManager<ResourceManager>.Instance.ClearResources(SceneTransitionType.LevelToLevel);
            Assert.NotNull(pools.GetObjectPool("Guards"));
        }
    }
}

/*
 * These tests drive the game through host commands from a fresh start into the first level and
 * check the game UI's popups, HUD, message queue, modal windows, pause menu, language screen and
 * back-key handling. Each test builds its state with `Run`, `GameHost.Frames` and messages
 * published through `run`. It then reads the outcome from the scene hierarchy under the tagged UI
 * canvas, from the `GameManager` view model's status, and from `run.Published`. The constructor
 * must leave the game in `Normal` status before any test body runs.
 */
using System.IO;
using System.Linq;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>UI core and popups, from the start into the first level through host commands.</summary>
    public class UICoreTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own `GameRun` and a
        /// fresh pass through the constructor.
        /// </summary>
        readonly GameRun run = new GameRun();

        /// <summary>From the start: intro, main menu, New Game, the first level in Normal status.</summary>
        public UICoreTests()
        {
            // Fifteen seconds covers the intro, so that the main menu's New Game button is active
            // for the click below.
            Run("seconds 15");
            Run("click BtnNewGame");
            Run("seconds 15");
            // Every test starts from this status, and several later asserts expect to come back to
            // it.
            Assert.Equal(GameStatus.Normal, Status);
        }

        /// <summary>One host command; a click on a missing or inactive button fails the test.</summary>
        static void Run(string line)
        {
            // The host writes its reply to this writer, and the check below searches that text for
            // the host's "no active" report.
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
        }

        /// <summary>
        /// The status is resolved anew on each read, so it reflects the state after the latest
        /// command.
        /// </summary>
        GameStatus Status { get { return run.Resolve<GameManagerViewModel>("GameManager").GameStatus; } }
        /// <summary>An object under the game UI canvas, active or not.</summary>
        static GameObject Find(string path) { var t = GameObject.FindWithTag("GameUICanvas").transform.Find(path); return t == null ? null : t.gameObject; }
        /// <summary>Shown: its container is active (what dump lists).</summary>
        static bool Shown(string view) { var c = Find(view + "/uiContainer") ?? Find(view + "/PnlPopup"); return c != null && c.activeInHierarchy; }
        /// <summary>
        /// The path must exist: for a missing object `Find` returns null, and the `GetComponent`
        /// call then throws.
        /// </summary>
        static string Text(string path) { return Find(path).GetComponent<TMPro.TextMeshProUGUI>().text; }
        /// <summary>
        /// An alpha of 1 means the HUD is visible and 0 means it is hidden, which is what the HUD
        /// test checks.
        /// </summary>
        static float HudAlpha { get { return Find("GameHUDUIView").GetComponent<CanvasGroup>().alpha; } }

        /// <summary>
        /// Opening the pause popup sets `Popup` status, and closing it returns the game to
        /// `Normal`.
        /// </summary>
        [Fact]
        public void APopupPushesThePopupStatusAndItsClosePopsIt()
        {
            Run("click BtnPause");
            Assert.True(Shown("PauseUIView"));
            Assert.Equal(GameStatus.Popup, Status);

            Run("click PauseUIView/uiContainer/PnlBackground/BtnClose");
            Assert.False(Shown("PauseUIView"));
            Assert.Equal(GameStatus.Normal, Status);
        }

        [Fact]
        public void TheHudHidesInAnEventAndShowsAgainInNormalStatus()
        {
            Assert.True(Shown("GameHUDUIView"));
            Assert.Equal(1f, HudAlpha);

            // Switching to `Event` status directly, with no UI involved, should hide the HUD after
            // a single frame.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            GameHost.Frames(1);
            Assert.Equal(0f, HudAlpha);
            // `GameHost.Run` is called directly rather than `Run`, so a host reply about an
            // inactive button does not fail the test. The assertion that matters is that no pause
            // view opens.
            var output = new StringWriter();
            GameHost.Run("click BtnPause", output);
            Assert.False(Shown("PauseUIView"));

            // Returning to the previous status goes back to `Normal`, which shows the HUD again.
            run.Publish(new GameStatusChangeToPrevStatusCommand());
            GameHost.Frames(1);
            Assert.Equal(GameStatus.Normal, Status);
            Assert.Equal(1f, HudAlpha);
        }

        [Fact]
        public void AStatusNoticeAppearsOnlyWhenTheHudShowsAgain()
        {
            // The notice object is found once and kept, so `activeSelf` can be read again after
            // the HUD has changed.
            var notice = Find("GameHUDUIView/uiContainer/GroupGameHUD/BtnStatusUI/ImgNotice");
            run.Publish(new StatusUIUpdateNotificationCommand());
            GameHost.Frames(1);
            // The notice stays off right after the notification. The pause open-and-close round
            // trip below brings the HUD back, and only then does the notice turn on.
            Assert.False(notice.activeSelf);

            Run("click BtnPause");
            Run("click PauseUIView/uiContainer/PnlBackground/BtnClose");
            Assert.True(notice.activeSelf);
        }

        [Fact]
        public void AQueuedGameMessageShowsWhenPlayResumesThenFades()
        {
            // The message is queued while the game is in `Normal` status, and the pause round trip
            // below is what lets it appear.
            run.Publish(new EnqueueGameMessageCommand { MessageInfo = new GameMessageInfo { MessageType = GameMessageType.Status, Message = "Tin is rusty" } });
            Run("click BtnPause");
            Run("click PauseUIView/uiContainer/PnlBackground/BtnClose");
            Run("seconds 3");
            // There are three message piece slots, numbered 0 to 2, and the queued text may land
            // in any of them, so the first active slot is taken.
            var piece = Enumerable.Range(0, 3).Select(i => Find("GameMessageUIView/uiContainer/GameMessageUI/GameMessagePiece" + i))
                .FirstOrDefault(p => p.activeInHierarchy);
            Assert.NotNull(piece);
            Assert.Equal("Tin is rusty", piece.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);

            // After 8 more seconds, 11 in total, the piece has faded and is inactive again.
            Run("seconds 8");
            Assert.False(piece.activeSelf);
        }

        [Fact]
        public void AMessageWaitingForAFreeSlotStillShowsAfterAnEvent()
        {
            // Four messages are queued for three slots, so "4" has to wait for a slot to free up.
            foreach (var text in new[] { "1", "2", "3", "4" })
                run.Publish(new EnqueueGameMessageCommand { MessageInfo = new GameMessageInfo { MessageType = GameMessageType.Status, Message = text } });
            Run("click BtnPause");
            Run("click PauseUIView/uiContainer/PnlBackground/BtnClose");
            Run("seconds 3");
            // The `Event` status interrupts the display for one second before play resumes below.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            Run("seconds 1");
            run.Publish(new GameStatusChangeToPrevStatusCommand());
            Run("seconds 12");
            // Passing `true` includes inactive children, so the text of pieces that have already
            // faded can still be read.
            var texts = Enumerable.Range(0, 3).Select(i => Find("GameMessageUIView/uiContainer/GameMessageUI/GameMessagePiece" + i).GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);
            Assert.Contains("4", texts);
        }

        [Fact]
        public void ASystemMessageShowsItsTextAndClosesAfterTwoSecondsEvenWhenPaused()
        {
            Run("click BtnPause");
            // Two frames let the pause take effect on `Time.timeScale`.
            Run("frames 2");
            Assert.Equal(0f, Time.timeScale);
            run.Publish(new ShowSystemMessageCommand { Message = "Saved." });
            GameHost.Frames(1);
            Assert.True(Shown("SystemMessageUIView"));
            Assert.Equal("Saved.", Text("SystemMessageUIView/uiContainer/PnlSystemMessage/TextMessage"));

            // 2.5 seconds leaves half a second of margin past the two-second close. Because the
            // time scale is still 0 here, the close must not depend on scaled time.
            Run("seconds 2.5");
            Assert.False(Shown("SystemMessageUIView"));
        }

        [Fact]
        public void EachModalButtonClosesThePopupThenRunsItsOwnCallback()
        {
            string answer = null;
            // Every callback writes to the captured `answer`, so the test can see which one ran.
            ShowModalPopupCommand Popup(bool forceYes)
            {
                return new ShowModalPopupCommand
                {
                    header = "Header", description = "Desc", forceYes = forceYes,
                    yesDescription = "Y", yesCallback = () => answer = "yes",
                    yes2Description = "Y2", yes2Callback = () => answer = "yes2",
                    noDescription = "N", noCallback = () => answer = "no",
                };
            }
            foreach (var pick in new[] { "yes", "yes2", "no" })
            {
                run.Publish(Popup(false));
                GameHost.Frames(1);
                Assert.True(Shown("ModalPopupUIView"));
                Assert.Equal(GameStatus.Popup, Status);
                // The pick maps to a button name: "yes" becomes BtnYes, "yes2" becomes BtnYes2 and
                // "no" becomes BtnNo.
                Run("click BtnGroup/Btn" + (pick == "yes" ? "Yes" : pick == "yes2" ? "Yes2" : "No"));
                Assert.Equal(pick, answer);
                Assert.False(Shown("ModalPopupUIView"));
                Assert.Equal(GameStatus.Normal, Status);
            }

            answer = null;
            run.Publish(Popup(true));
            GameHost.Frames(1);
            // With `forceYes` set, the click goes through `GameHost.Run` with a null writer, so no
            // host reply is checked. The popup then stays open and no callback runs.
            GameHost.Run("click BtnGroup/BtnNo", TextWriter.Null);
            Assert.Null(answer);
            Assert.True(Shown("ModalPopupUIView"));
        }

        [Fact]
        public void APredefinedPopupHasOneButtonThatOpensTheShop()
        {
            run.Publish(new ShowPredefinedModalPopupCommand { predefinedPopup = PredefinedModalPopup.LowGold });
            GameHost.Frames(1);
            Assert.True(Shown("ModalPopupUIView"));
            // This path sits under PnlPopup, which is the fallback `Shown` uses when there is no
            // uiContainer.
            Assert.False(Find("ModalPopupUIView/PnlPopup/PnlBack/BtnGroup/BtnNo").activeSelf);
            Run("click BtnGroup/BtnYes");
            Assert.Single(run.Published<OpenIAPShopCommand>());
            Assert.False(Shown("ModalPopupUIView"));
        }

        [Fact]
        public void ThePortalWindowRunsOkOnceAndTheBackKeyCountsAsCancel()
        {
            int ok = 0, cancel = 0;
            // The same command object is published twice, and the counters tally every callback
            // call across both showings.
            var window = new ShowOXWindowPortalCommand { Body = "The Yellow Brick Road", Footer = "Go?", OkCallback = () => ok++, CancelCallback = () => cancel++ };
            run.Publish(window);
            GameHost.Frames(1);
            Assert.True(Shown("OXWindowUIView"));
            Assert.False(Find("OXWindowUIView/uiContainer/PnlBackground/TextHeader").activeSelf);
            Assert.Equal("The Yellow Brick Road", Text("OXWindowUIView/uiContainer/PnlBackground/TextBody"));
            Run("click BtnOk");
            Assert.Equal(1, ok);
            Assert.False(Shown("OXWindowUIView"));

            run.Publish(window);
            GameHost.Frames(1);
            Run("key Escape");
            Assert.Equal(1, cancel);
            // The Escape key runs only the cancel callback, so the count of OK calls stays at 1.
            Assert.Equal(1, ok);
            Assert.False(Shown("OXWindowUIView"));
            Assert.Equal(GameStatus.Normal, Status);
        }

        [Fact]
        public void PauseStopsTimeSaveShowsTheSystemMessageAndCloseRestoresTime()
        {
            Run("click BtnPause");
            // One frame is enough for the pause to set the time scale to 0.
            Run("frames 1");
            Assert.Equal(0f, Time.timeScale);
            Run("click BtnSaveGame");
            Assert.True(Shown("SystemMessageUIView"));
            Assert.NotEmpty(run.Published<SaveGameDataCommand>());

            Run("click PauseUIView/uiContainer/PnlBackground/BtnClose");
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ToMainMenuAsksFirstTurnsTheGameUIOffAndOnAndReachesTheMainMenu()
        {
            Run("click BtnPause");
            Run("click BtnToMenu");
            Assert.True(Shown("ModalPopupUIView"));
            Run("click BtnGroup/BtnYes");
            var canvas = GameObject.FindWithTag("GameUICanvas").GetComponent<Canvas>();
            // The canvas is off during the scene change, and the fifteen-second wait below lets it
            // come back on.
            Assert.False(canvas.enabled);
            Run("seconds 15");
            Assert.True(canvas.enabled);
            Assert.Equal(GameStatus.MainMenu, Status);
            Assert.NotNull(GameObject.Find("MainMenuScene"));
            // The first level's scene object is gone once the main menu is loaded.
            Assert.Null(GameObject.Find("Level_East_TheEastCity"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void PickingEnglishStoresItAndRelocalisesTheHud()
        {
            run.Publish(new OpenLanguageUICommand());
            GameHost.Frames(1);
            Assert.True(Shown("LanguageUIView"));
            var korean = Find("LanguageUIView/uiContainer/PnlBackground/ToggleGroupLanguage/ToggleKorean").GetComponent<Toggle>();
            // Korean is the language selected at the start.
            Assert.True(korean.isOn);

            Run("click ToggleEnglish");
            Assert.Equal("en", Localization.Language);
            Assert.False(korean.isOn);
            Assert.Single(run.Published<LanguageChangedEvent>());
            Assert.Equal("en", AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEUser_InfoData>(GameDataEditor.GDEItemKeys.User_Info_User).Language);
            Assert.Equal("Settings", Text("GameHUDUIView/uiContainer/GroupGameHUD/GroupSideUI/GroupBtn/BtnPause/TextName"));

            // Picking the already selected language again raises no second `LanguageChangedEvent`
            // and keeps "en".
            Run("click ToggleEnglish");
            Assert.Single(run.Published<LanguageChangedEvent>());
            Assert.Equal("en", Localization.Language);
        }

        [Fact]
        public void TheBackKeyClosesOnlyTheTopPanelOfTheDepthStack()
        {
            Run("click BtnPause");
            Run("click BtnQuitGame");
            // The first Escape closes only the quit confirmation, which sits on top of the pause
            // view, without confirming it.
            Run("key Escape");
            Assert.False(Shown("ModalPopupUIView"));
            Assert.True(Shown("PauseUIView"));
            // Because the confirmation was closed rather than accepted, no quit was requested.
            Assert.False(Application.QuitRequested);
            Run("key Escape");
            Assert.False(Shown("PauseUIView"));
            Assert.Equal(GameStatus.Normal, Status);
        }

        [Fact]
        public void TheBackKeyPausesInTheFieldButNotDuringAnEvent()
        {
            Run("key Escape");
            Assert.True(Shown("PauseUIView"));
            Run("key Escape");
            Assert.False(Shown("PauseUIView"));

            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            // `Run` also checks the host's reply here, while the assert below checks that no pause
            // view opened during the event.
            Run("key Escape");
            Assert.False(Shown("PauseUIView"));
        }

        [Fact]
        public void TheBackKeyInTheMainMenuAsksToQuit()
        {
            Run("click BtnPause");
            Run("click BtnToMenu");
            Run("click BtnGroup/BtnYes");
            Run("seconds 15");
            // In the main menu the back key opens a quit confirmation instead of the pause view,
            // and accepting it requests the quit.
            Run("key Escape");
            Assert.True(Shown("ModalPopupUIView"));
            Run("click BtnGroup/BtnYes");
            Assert.True(Application.QuitRequested);
        }
    }
}

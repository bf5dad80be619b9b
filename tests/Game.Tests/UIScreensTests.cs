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
    /// <summary>UI screens: each screen opened from the start as its trigger opens it.</summary>
    public class UIScreensTests
    {
        static string Run(string line)
        {
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
            return output.ToString();
        }

        static T Gde<T>(string key) where T : IGDEData { return AutoSingletonManager<GDEHelper>.Instance.GetData<T>(key); }
        static GameStatus Status(GameRun run) { return run.Resolve<GameManagerViewModel>("GameManager").GameStatus; }

        /// <summary>From the start into the first level through New Game.</summary>
        static GameRun ToFirstLevel()
        {
            var run = new GameRun();
            Run("seconds 15");
            Run("click BtnNewGame");
            Run("seconds 15");
            return run;
        }

        class TriggerBox : IEventTriggerBox { public OZEventInfo ValidEventInfo { get; set; } }

        /// <summary>The quest entry an object's quest conversation offers, started as its trigger icon starts it
        /// (null: the running one) and continued until it ends or waits for the minigame.</summary>
        static void PlayQuest(GameRun run, string conversation)
        {
            if (conversation != null)
            {
                var box = new TriggerBox();
                run.Publish(new FindValidEventCommand { Sender = box, AvailableEventList = conversation });
                run.Publish(new StartEventCommand { eventInfo = box.ValidEventInfo });
                GameHost.Run("click BtnOk", TextWriter.Null);  // the quest window asks before a first entry only
            }
            for (int i = 0; i < 100 && DialogueManager.IsConversationActive && Status(run) != GameStatus.MiniGame; i++)
            {
                run.Publish(new OnContinueDialogueCommand());
                GameHost.Frames(5);
            }
        }

        static GameObject Active(string name) { return GameObject.Find(name); }
        static string TextOf(string path) { return GameObject.Find(path).GetComponent<TMPro.TextMeshProUGUI>().text; }

        // The HUD's status button opens the screen with the player's character; an unlocked
        // equipment slot opens its popup, a locked one is not shown.
        [Fact]
        public void StatusScreenShowsCharacterAndEquipmentPopup()
        {
            var run = ToFirstLevel();
            Run("click BtnStatusUI");
            Run("frames 5");
            Assert.Equal("양철 나무꾼", TextOf("StatusUIView/Status/CharacterInfo/Info/CharacterName"));
            Assert.Equal("양철 팔", TextOf("StatusUIView/Status/CharacterInfo/Info/Equip/EquipItemElement_0/ItemDescription"));
            Assert.Null(Active("StatusUIView/Status/CharacterInfo/Info/Equip/EquipItemElement_1"));
            Run("click EquipItemElement_0");
            Assert.NotNull(Active("StatusUIView/Status/EquipPopup"));
            Assert.Equal("양철공이 만들어 준 양철 팔.", TextOf("StatusUIView/Status/EquipPopup/EquipDescription/EquipMainDescription"));
            Assert.False(DialogueLua.GetActorField("Tinwoodman", "Item_0_New").AsBool);
            Run("click EquipPopup/CloseButton");
            Assert.Null(Active("StatusUIView/Status/EquipPopup"));
        }

        // The status screen's two tabs are one group: one on at a time, the one on stays on when clicked.
        [Fact]
        public void StatusTabsAreOnOneAtATime()
        {
            ToFirstLevel();
            Run("click BtnStatusUI");
            var info = GameObject.Find("InfoToggle/ToggleIcon").GetComponent<UnityEngine.UI.Toggle>();
            var gallery = GameObject.Find("GalleryToggle/ToggleIcon").GetComponent<UnityEngine.UI.Toggle>();
            Run("click GalleryToggle/ToggleIcon");
            Assert.Equal((false, true), (info.isOn, gallery.isOn));
            Run("click InfoToggle/ToggleIcon");
            Run("click InfoToggle/ToggleIcon");
            Assert.Equal((true, false), (info.isOn, gallery.isOn));
            Run("click Status/CloseButton");
            Assert.Equal((false, false), (info.isOn, gallery.isOn));
        }

        // A locked gallery entry shows its hint, closed by its button; the unlock the story's ShowGalleryWindow asks
        // for makes the entry open its popup with the name and the unlocked description.
        [Fact]
        public void GalleryTabHintThenUnlockedPopup()
        {
            var run = ToFirstLevel();
            Run("click BtnStatusUI");
            Run("click GalleryToggle/ToggleIcon");
            Run("frames 3");
            Run("click GalleryElement0");
            Assert.Null(Active("StatusUIView/GalleryPopup"));
            Assert.NotNull(Active("StatusUIView/GalleryHintPopup"));
            Run("click GalleryHintPopup/CloseButton");
            Assert.Null(Active("StatusUIView/GalleryHintPopup"));
            run.Publish(new UnlockGalleryCommand { galleryName = "MunchkinGirl", descriptionIndex = 0, shouldSave = true });
            Run("frames 3");
            Assert.True(Gde<GDEUser_GalleryUIData>("Gallery_MunchkinGirl").newUnlock);
            Run("click GalleryElement0");
            Assert.NotNull(Active("StatusUIView/GalleryPopup"));
            Assert.Equal("먼치킨 소녀", TextOf("StatusUIView/GalleryPopup/GalleryName/Text"));
            Assert.Equal("동쪽 나라 먼치킨 마을에 사는 소녀.", TextOf("StatusUIView/GalleryPopup/GalleryDescriptionScroll/GalleryDescription/Description0"));
            Assert.False(Gde<GDEUser_GalleryUIData>("Gallery_MunchkinGirl").newUnlock);
        }

        // The gallery tab plays its tutorial the first time it opens, and not again.
        [Fact]
        public void GalleryTabPlaysItsTutorialTheFirstTimeOnly()
        {
            var run = ToFirstLevel();
            Run("click BtnStatusUI");
            Run("click GalleryToggle/ToggleIcon");
            Run("frames 3");
            Assert.Equal("Tutorial/TutorialStatusUIGallery", run.Resolve<GameManagerViewModel>("GameManager").EventManager.CurEventInfo.Title);
            Run("click continueButton");
            Run("seconds 1");
            Assert.False(DialogueManager.IsConversationActive);
            Assert.Equal("success", DialogueLua.GetQuestField("Tutorial_3", "State").AsString);
            Run("click InfoToggle/ToggleIcon");
            Run("click GalleryToggle/ToggleIcon");
            Run("frames 3");
            Assert.False(DialogueManager.IsConversationActive);
        }

        // The story's ShowIllust sequence plays the cut-in with its caption and unlocks the
        // illustration; the close button ends the sequence and gives Escape back to the pause menu.
        [Fact]
        public void IllustrationCutInUnlocksAndEndsOnCloseThenEscapePauses()
        {
            var run = ToFirstLevel();
            Assert.False(Gde<GDEGame_IllustDataData>("Illust_1").unlocked);
            DialogueManager.PlaySequence("ShowIllust(Illust_1)");
            Run("seconds 2");
            Assert.NotNull(Active("IllustUIView/IllustPanel"));
            Assert.Equal(Gde<GDEGame_LocalizedTextData>("Local_IllustData_Caption_1").kr, TextOf("IllustUIView/IllustPanel/CaptionPanel/TextBoundary/Text"));
            Assert.True(Gde<GDEGame_IllustDataData>("Illust_1").unlocked);
            Run("seconds 5");
            Run("click IllustPanel/CloseButton");
            Run("seconds 2");
            Assert.Null(Active("IllustUIView/IllustPanel"));
            Run("key Escape");
            Assert.NotNull(Active("PauseUIView/uiContainer"));
        }

        // The main menu's illustration gallery: a locked picture does not enlarge, an unlocked
        // one opens the enlarged picture with its caption.
        [Fact]
        public void MainMenuIllustGalleryEnlargesOnlyUnlockedPicture()
        {
            var run = new GameRun();
            Run("seconds 15");
            Run("click BtnIllustGallery");
            Run("frames 3");
            Assert.Equal("1 / 1", TextOf("PnlGalleryMenu/PageNo"));
            Run("click Illust0");
            Assert.Null(Active("PnlGalleryMenu/IllustPopup"));
            Gde<GDEGame_IllustDataData>("Illust_1").unlocked = true;
            Run("click Illust0");
            Assert.NotNull(Active("PnlGalleryMenu/IllustPopup"));
            Assert.Equal("Illust_1", GameObject.Find("PnlGalleryMenu/IllustPopup/ImagePanel").GetComponent<UnityEngine.UI.Image>().sprite.name);
            Run("click IllustPopup/ImagePanel");
            Assert.Null(Active("PnlGalleryMenu/IllustPopup"));
        }

        // While the basket tutorial is unfinished a buff is free; once it is finished the
        // buff needs a finished ad, which the stand-in never gives.
        [Fact]
        public void BasketBuffFreeOnlyDuringTutorial()
        {
            var run = ToFirstLevel();
            Gde<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).isBasketUITutorialFinished = false;
            run.Publish(new OpenBasketUICommand());
            Run("frames 3");
            Run("click Element0/UseButton");
            Assert.Equal(BuffType.StoneNavigator, Assert.Single(run.Published<ActivateBuffCommand>()).buffType);

            // The shipped save data counts the tutorial as done.
            run = ToFirstLevel();
            run.Publish(new OpenBasketUICommand());
            Run("frames 3");
            Run("click Element0/UseButton");
            Run("seconds 2");
            Assert.Empty(run.Published<ActivateBuffCommand>());
        }

        // The stone navigator's needle turns, after its first second, toward the object that
        // offers the next quest (the girl, to the player's right); no buff, no needle.
        [Fact]
        public void StoneNavigatorNeedlePointsAtTheQuestGiver()
        {
            var run = ToFirstLevel();
            run.Publish(new ActivateBuffCommand { buffType = BuffType.StoneNavigator, duration = DateTime.Now.AddHours(1) });
            Run("seconds 2");
            var needle = Active("BuffUIView/uiContainer/Needle0");
            Assert.NotNull(needle);
            Assert.Null(Active("BuffUIView/uiContainer/Needle1"));
            var player = MMTools.GetObject(MMObjectType.Character, "Player").transform.position;
            Assert.True(MMTools.GetObject(MMObjectType.Character, "MunchkinGirl").transform.position.x > player.x);
            Assert.InRange(needle.transform.localEulerAngles.z, 180f, 360f);

            run.Publish(new ActivateBuffCommand { buffType = BuffType.NoBuff });
            Run("frames 2");
            Assert.Null(Active("BuffUIView/uiContainer/Needle0"));
        }

        // The minigame timer counts down to time-up, after which a count is no success; reaching the goal count is one.
        [Fact]
        public void MinigameTimerTimesUpAndGoalSucceeds()
        {
            var run = ToFirstLevel();
            run.Publish(new SetMinigameTimerCommand { time = 3 });
            run.Publish(new SetMinigameGoalCommand { controlCommand = MinigameGoalCommand.SetMaxCount, value = 2 });
            Run("frames 2");
            Assert.Equal("2", TextOf("MinigameUIView/TimerPanel/Time"));
            Assert.Equal("0 / 2", TextOf("MinigameUIView/TimerPanel/Objective"));
            Run("seconds 3.5");
            Assert.Single(run.Published<MinigameTimeupEvent>());
            run.Publish(new SetMinigameGoalCommand { controlCommand = MinigameGoalCommand.CountUp, value = 1 });
            Assert.Empty(run.Published<MinigameSuccessEvent>());

            run.Publish(new SetMinigameTimerCommand { time = 30 });
            run.Publish(new SetMinigameGoalCommand { controlCommand = MinigameGoalCommand.SetMaxCount, value = 2 });
            run.Publish(new SetMinigameGoalCommand { controlCommand = MinigameGoalCommand.CountUp, value = 1 });
            Assert.Empty(run.Published<MinigameSuccessEvent>());
            run.Publish(new SetMinigameGoalCommand { controlCommand = MinigameGoalCommand.CountUp, value = 1 });
            Assert.Single(run.Published<MinigameSuccessEvent>());
            Run("seconds 31");
            Assert.Single(run.Published<MinigameTimeupEvent>());
        }
        // The HUD's story review shows chapter 0's running quest with its progress; its popup
        // pages the stones, only the finished entry's stone readable, and closes by its button.
        [Fact]
        public void StoryReviewShowsRunningQuestAndItsStones()
        {
            var run = ToFirstLevel();
            PlayQuest(run, "Quest/MunchkinGirl");
            Run("click BtnStoryReviewUI");
            Run("frames 3");
            Assert.Equal("화덕에 넣을 장작", TextOf("StoryReviewUIView/uiContainer/FrontPanel/QuestList/ScrollList/Contents/Quest0/QuestTitle"));
            Assert.Equal("1/2", TextOf("Contents/Quest0/QuestProgress"));
            Assert.Null(Active("Contents/Quest1"));
            Run("click Quest0");
            Assert.Equal("# 화덕에 넣을 장작", TextOf("StoneScriptPopup/Header/EventNameText"));
            Assert.StartsWith("<color=#B3F537FF>먼치킨 소녀</color>", TextOf("StoneScriptPopup/StoneDialogueScript/Text"));
            Assert.False(GameObject.Find("StoneList/Stone1").GetComponent<UnityEngine.UI.Button>().interactable);
            Assert.Null(Active("StoneList/Stone2"));
            Run("click StoneScriptPopup/CloseButton");
            Assert.Null(Active("StoneScriptPopup"));
        }

        // The ending quest (from the axe once the girl's quest is done) waits for its minigame,
        // then ShowEnding opens EndingScene; its close button goes back to the main menu with the
        // episode reset and reloaded.
        [Fact]
        public void EndingQuestOpensEndingThenMainMenuWithEpisodeReset()
        {
            var run = ToFirstLevel();
            PlayQuest(run, "Quest/MunchkinGirl");
            PlayQuest(run, "Quest/MunchkinGirl");
            PlayQuest(run, "Quest/Axe");
            Assert.Equal(GameStatus.MiniGame, Status(run));
            run.Publish(new PixelCrushers.DialogueSystem.SequencerCommands.FinishMiniGameCommand());
            PlayQuest(run, null);
            Run("seconds 6");
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<EndingScene>());
            Run("click AppLinkPanel/CloseButton");
            Run("seconds 8");
            Assert.NotNull(Active("MenuScreenView/uiContainer/BtnNewGame"));
            Assert.Equal("unassigned", DialogueLua.GetQuestField("Quest_74", "State").AsString);
            Assert.Equal("unassigned", DialogueLua.GetQuestField("Quest_1", "State").AsString);
            Assert.Equal(1, Gde<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).endingCount);
        }

        // GameManagerService: once the ending is asked for, the end of the current quest's last
        // entry opens EndingScene titled with that quest.
        [Fact]
        public void AskedEndingFollowsTheQuestsLastEntry()
        {
            var run = ToFirstLevel();
            PlayQuest(run, "Quest/MunchkinGirl");
            run.Publish(new ShowEndingCommand());
            Run("seconds 3");
            Assert.Null(UnityEngine.Object.FindObjectOfType<EndingScene>());
            PlayQuest(run, "Quest/MunchkinGirl");
            Run("seconds 4");
            Assert.Equal("Quest_1", UnityEngine.Object.FindObjectOfType<EndingScene>().Settings.endingTitle);
        }
    }
}

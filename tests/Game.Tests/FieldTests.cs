/*
 * Drives the game through GameHost text commands such as "seconds", "frames", "tap" and "click".
 * It then checks the field through scene lookups, Dialogue System Lua fields and the commands and
 * events a GameRun records. The checks cover spawned objects, tap-to-move, walk animation, the
 * camera, NPC trigger boxes and icons, the quest, barks, the tutorial tile, the gold box, the
 * teleport and the portal. xUnit builds a new FieldTests instance for each test, so the
 * constructor boots a fresh new game before every test. Within a test, each assertion comes after
 * the commands that let enough game time pass for the effect to happen.
 */
using System.IO;
using System.Linq;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Field objects, characters and the quest flow from the field:
    /// a new game from the start, then host taps and clicks as host/field.txt plays them.
    /// </summary>
    public class FieldTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this GameRun exists before the
        /// first host command. Tests use it to publish commands directly and to read what was
        /// published since the last Events.Clear.
        /// </summary>
        readonly GameRun run = new GameRun();

        /// <summary>Screen point (the field camera at the entrance) where the player stops inside the Munchkin girl's trigger box.</summary>
        const string NearGirl = "tap 734 421";

        /// <summary>
        /// Lets the start menu come up, starts a new game and waits again. Every test therefore
        /// begins with the player standing at the level's entrance, which is the camera position
        /// that NearGirl's screen point assumes.
        /// </summary>
        public FieldTests()
        {
            Run("seconds 15");
            Run("click BtnNewGame");
            Run("seconds 15");
        }

        /// <summary>
        /// Host output is captured instead of discarded so that any line containing "no active"
        /// fails the test at that command. Without the check, a command that did nothing would only
        /// show up as a confusing failure in a later assertion.
        /// </summary>
        static void Run(string line)
        {
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
        }

        static GameManagerViewModel GameManager { get { return MMTools.GameManager; } }
        static GameObject Player { get { return MMTools.GetObject(MMObjectType.Character, "Player"); } }
        /// <summary>
        /// This is the isometric position held by IsoObject. Tests compare it with iso markers,
        /// while transform.position is compared through Near.
        /// </summary>
        static Vector3 PlayerIso { get { return Player.GetComponent<IsoObject>().Position; } }
        static Vector3 Iso(string path) { return GameObject.Find(path).GetComponent<IsoObject>().Position; }
        /// <summary>
        /// This reads the SpriteRenderer's enabled flag, so an icon counts as hidden while its
        /// object stays active. GameObject.Find returns only active objects, so the icon object
        /// itself must stay active for this lookup to work.
        /// </summary>
        static bool Shown(string iconPath) { return GameObject.Find(iconPath).GetComponent<SpriteRenderer>().enabled; }
        /// <summary>
        /// Converting to Vector2 drops z, so only x and y count. For example, (1, 1, 0) and (1.5,
        /// 1, -10) are 0.5 apart and therefore near, which lets a camera sitting at another depth
        /// still match the player.
        /// </summary>
        static bool Near(Vector3 a, Vector3 b) { return Vector2.Distance(a, b) < 0.6f; }
        const string GirlIcon = "MunchkinGirl/TriggerIcon";

        /// <summary>
        /// Clicks go through GameHost.Run with their output thrown away instead of through Run, so
        /// a click that finds no continue button does not fail the test. The loop runs at most 20
        /// rounds of a click plus two seconds, and then the conversation must be over.
        /// </summary>
        void PlayToEnd()
        {
            // The last entry of a quest plays its sequence with the continue button already hidden.
            for (int i = 0; i < 20 && DialogueManager.IsConversationActive; i++) { GameHost.Run("click continueButton", TextWriter.Null); Run("seconds 2"); }
            Assert.False(DialogueManager.IsConversationActive);
        }

        /// <summary>Walks to the girl, taps her icon and answers the quest window with OK.</summary>
        void StartQuest()
        {
            // The order matters. The player must first stop inside the trigger box so the icon is
            // shown, then the icon is tapped, and only then does the quest window with BtnOk
            // exist.
            Run(NearGirl); Run("seconds 3");
            Run("tap " + GirlIcon); Run("seconds 1");
            Run("click BtnOk"); Run("seconds 2");
        }

        // ---- field objects set up from the level's object settings and their actors ----

        [Fact]
        public void LevelObjectSettingsSpawnTheFieldObjectsSetUpFromTheirActors()
        {
            // The girl comes from the level's object settings. She must stand on her
            // Pos_MunchkinGirl marker's iso position, and her name must come from the localized
            // Name field of the Dialogue System actor of the same name.
            var girl = MMTools.GetObject(MMObjectType.Character, "MunchkinGirl");
            Assert.NotNull(girl);
            Assert.Equal(Iso("Positions/Pos_MunchkinGirl"), girl.GetComponent<IsoObject>().Position);
            var npc = girl.GetComponent<OZNPCView>().OZNPC;
            Assert.Equal(DialogueLua.GetLocalizedActorField("MunchkinGirl", "Name").AsString, npc.LocalizedName);
            // The label under NameUI must show the same localized name the NPC model holds.
            Assert.Equal(npc.LocalizedName, girl.transform.Find("NameUI/TextName").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.NotNull(girl.transform.Find("Body"));

            Assert.NotNull(MMTools.GetObject(MMObjectType.Item, "Axe"));
            // The gold box's amount, 10, is read from its view's model after spawn.
            Assert.Equal(10, MMTools.GetObject(MMObjectType.Item, "GoldBox_1").GetComponent<OZGoldBoxView>().OZGoldBox.Gold);
            var portal = MMTools.GetObject(MMObjectType.Portal, "Portal_Inner_YellowBrickRoad").GetComponent<OZPortalView>().OZPortal;
            Assert.Equal(OZPortalType.Inner, portal.Type);
            // Assert.Single also fails if the portal lists anything other than exactly one next
            // level collection.
            Assert.Equal("Level_East_YellowBrickRoad", Assert.Single(portal.NextLevelCollections).LevelName);
            // The tutorial tile is found by its scene name. Its model must carry the Trigger
            // object type.
            Assert.Equal(MMObjectType.Trigger, GameObject.Find("Tile_Tutorial").GetComponent<OZActionTileView>().OZActionTile.ObjectType);
        }

        // ---- tap to move, blocked by the game status ----

        [Fact]
        public void TapWalksThePlayerThereUnlessAPopupBlocksControl()
        {
            // The tile's iso position is read before any move so the blocked tap can be checked
            // against it at the end.
            var tile = Iso("Positions/Pos_Tile");
            // Four seconds is enough to reach the gold box marker. Position is compared on the
            // scene transform, not in iso space.
            Run("tap Pos_GoldBox"); Run("seconds 4");
            Assert.True(Near(Player.transform.position, GameObject.Find("Pos_GoldBox").transform.position));

            // The status is switched to Popup by publishing the command directly, without opening
            // any window. The test then checks that the status alone stops tap-to-move.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Popup });
            var before = Player.transform.position;
            Run("tap Pos_Tile"); Run("seconds 3");
            // The position is unchanged from the moment the tap was sent, and the player's iso
            // position is not the tile's either.
            Assert.Equal(before, Player.transform.position);
            Assert.NotEqual(tile, PlayerIso);
        }

        // ---- walk and stand animation by direction; the field camera follows the player ----

        [Fact]
        public void ThePlayerPlaysWalkWhileWalkingAndStandOnceStopped()
        {
            // Only the clip name's prefix is checked. The direction part after "Walk_" or "Stand_"
            // depends on which way the player faces.
            var body = Player.GetComponentInChildren<SmoothMoves.BoneAnimation>();
            // Five frames after the tap the player is already walking, well before arrival.
            Run("tap Pos_GoldBox"); Run("frames 5");
            Assert.StartsWith("Walk_", body.currentClipName);
            Run("seconds 4");
            Assert.StartsWith("Stand_", body.currentClipName);
        }

        [Fact]
        public void TheCameraFollowsThePlayerOffTheScreensMiddle()
        {
            // After the walk the camera has moved with the player and sits within 0.6 units of it
            // in x and y.
            Run("tap Pos_GoldBox"); Run("seconds 4");
            Assert.True(Near(Camera.main.transform.position, Player.transform.position));
        }

        // ---- the NPC's trigger box and icon start the quest ----

        [Fact]
        public void WalkingIntoTheNpcShowsItsIconAndTheIconOpensTheQuestWindow()
        {
            // At the entrance the player is outside the girl's trigger box, so her icon starts
            // hidden.
            Assert.False(Shown(GirlIcon));
            Run(NearGirl); Run("seconds 3");
            Assert.True(Shown(GirlIcon));

            Run("tap " + GirlIcon); Run("seconds 1");
            Assert.Equal(GameStatus.Popup, GameManager.GameStatus);
            // The quest window's dump must contain the quest's localized EventName after "# ", so
            // the window was filled from Quest_1.
            Assert.Contains("# " + DialogueLua.GetLocalizedQuestField("Quest_1", "EventName").AsString, GameHost.Dump("OXWindowUIView"));

            // Cancel gives control back and puts the player on the QuestCancel_Quest_1 marker. The
            // marker lies outside the trigger box, which is why the icon is hidden again, and no
            // conversation is started.
            Run("click BtnCancel"); Run("seconds 4");
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            Assert.True(Near(Player.transform.position, GameObject.Find("QuestCancel_Quest_1").transform.position));
            Assert.False(Shown(GirlIcon));
            Assert.False(DialogueManager.IsConversationActive);
        }

        // Another body passing through the girl's or the axe's trigger box leaves the player's target there.
        [Fact]
        public void AnotherBodyLeavingATriggerBoxKeepsThePlayersTarget()
        {
            // The player stays inside each box while a foreign body enters and leaves it. The icon
            // must still be shown afterwards, meaning the other body's exit did not clear the
            // player's target.
            Run(NearGirl); Run("seconds 3");
            PassABodyThrough("MunchkinGirl/TriggerBox");
            Assert.True(Shown(GirlIcon));

            Run("tap Pos_Axe"); Run("seconds 3");
            Assert.True(Shown("Axe/TriggerIcon"));
            PassABodyThrough("Axe/TriggerBox");
            Assert.True(Shown("Axe/TriggerIcon"));
        }

        /// <summary>
        /// Unity sends 2D trigger messages only when one of the two colliders has a Rigidbody2D,
        /// hence the added body. Two frames on the box and then two frames far away give the
        /// physics step time to report both the enter and the exit. The object is left at (1000,
        /// 1000) and is not destroyed.
        /// </summary>
        static void PassABodyThrough(string box)
        {
            var body = new GameObject("Body");
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<BoxCollider2D>().isTrigger = true;
            body.transform.position = GameObject.Find(box).transform.position; GameHost.Frames(2);
            body.transform.position = new Vector3(1000, 1000, 0); GameHost.Frames(2);
        }

        [Fact]
        public void OkPlaysTheQuestEntryToItsEndAndGivesControlBack()
        {
            // While the quest entry plays, the game is in Event status and the player cannot be
            // steered.
            StartQuest();
            Assert.True(DialogueManager.IsConversationActive);
            Assert.Equal(GameStatus.Event, GameManager.GameStatus);
            Assert.False(Player.GetComponent<OZPlayerView>().OZPlayer.IsControllable);

            PlayToEnd();
            // After the first entry the quest as a whole stays active while Entry_1 is marked
            // success. An End ConversationEvent of type Quest was published, and the status and
            // control are back to normal.
            Assert.Equal("active", DialogueLua.GetQuestField("Quest_1", "State").AsString);
            Assert.Equal("success", DialogueLua.GetQuestField("Quest_1", "Entry_1_State").AsString);
            Assert.Contains(run.Published<ConversationEvent>(), e => e.State == ConversationEventState.End && e.EventType == OZEventType.Quest);
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
            Assert.True(Player.GetComponent<OZPlayerView>().OZPlayer.IsControllable);
        }

        // ---- the NPC's own gossip as the player comes near ----

        [Fact]
        public void WalkingNearTheNpcMakesHerBarkHerAutoGossip()
        {
            // The bark UI is looked up on the girl before the walk. One second near her is enough
            // for her auto gossip to open the bark panel with the expected text.
            var bark = MMTools.GetObject(MMObjectType.Character, "MunchkinGirl").GetComponentInChildren<OZBarkUI>();
            Run(NearGirl); Run("seconds 1");
            Assert.True(bark.barkPanel.activeSelf);
            Assert.Equal("오늘도 어머니 화덕이 차가워요.", bark.barkText.text);
        }

        // ---- the axe's icon plays its gallery event while the entry is locked, its touch gossip once it is not ----

        static GalleryUIItemViewModel GirlsGallery { get { return uFrame.Kernel.uFrameKernel.Container.Resolve<GalleryUIViewModel>("GalleryUI").GalleryItemList.First(i => i.name == "MunchkinGirl"); } }

        [Fact]
        public void TheAxesIconPlaysItsGalleryEventWhichUnlocksTheGalleryEntry()
        {
            // The player walks to the axe first so its icon is shown, then taps the icon while the
            // girl's gallery entry at index 1 is still locked.
            Run("tap Pos_Axe"); Run("seconds 3");
            Run("tap Axe/TriggerIcon"); Run("seconds 2");
            // The current event is the gallery event. Playing it unlocks description 1 of the
            // girl's gallery entry and opens the gallery popup under StatusUIView.
            Assert.Equal("Gallery/Gallery", GameManager.EventManager.CurEventInfo.Title);
            Assert.True(GirlsGallery.descriptionList[1].unlocked);
            Assert.NotNull(GameObject.Find("StatusUIView/GalleryPopup"));
            // Closing the popup ends the event with no conversation left running and the status
            // back to Normal.
            Run("click GalleryPopup/CloseButton"); Run("seconds 2");
            Assert.False(DialogueManager.IsConversationActive);
            Assert.Equal(GameStatus.Normal, GameManager.GameStatus);
        }

        [Fact]
        public void TheAxesIconBarksItsTouchGossipOnTheAxe()
        {
            // Unlocking the entry first through the same command puts the axe in its unlocked
            // state, so tapping the icon barks the touch gossip on the axe instead of playing the
            // gallery event.
            run.Publish(new UnlockGalleryCommand { galleryName = "MunchkinGirl", descriptionIndex = 1, shouldSave = true });
            Run("tap Pos_Axe"); Run("seconds 3");
            Run("tap Axe/TriggerIcon"); Run("seconds 1");
            var bark = MMTools.GetObject(MMObjectType.Item, "Axe").GetComponentInChildren<OZBarkUI>();
            Assert.True(bark.barkPanel.activeSelf);
            Assert.Equal("좋은 도끼다. 장작 패기에 딱이야.", bark.barkText.text);
        }

        // ---- the tutorial arrow hides as the player walks into its trigger; the action tile starts its tutorial ----

        [Fact]
        public void WalkingOntoTheActionTileRunsItsTutorialOnce()
        {
            // The arrow trigger is active at the start. After the walk it is searched for through
            // its parent's transform, because GameObject.Find does not return inactive objects.
            Assert.True(GameObject.Find("Tutorials/TutorialArrowTrigger").activeSelf);
            Run("tap ArrowTrigger"); Run("seconds 5");
            Assert.False(GameObject.Find("Tutorials").transform.Find("TutorialArrowTrigger").gameObject.activeSelf);
            Run("tap Pos_Tile"); Run("seconds 3");
            // Stepping onto the tile starts the Tile_Tutorial event. Once it has played to the
            // end, quest Tutorial_2 is marked success.
            Assert.True(DialogueManager.IsConversationActive);
            Assert.Equal("Tutorial/Tile_Tutorial", GameManager.EventManager.CurEventInfo.Title);
            PlayToEnd();
            Assert.Equal("success", DialogueLua.GetQuestField("Tutorial_2", "State").AsString);

            // The player walks away and back onto the tile. No conversation starts the second
            // time, so the tutorial runs only once.
            Run("tap Pos_GoldBox"); Run("seconds 4");
            Run("tap Pos_Tile"); Run("seconds 4");
            Assert.False(DialogueManager.IsConversationActive);
        }

        // ---- closest target and the gold box ----

        [Fact]
        public void TheClosestTargetFollowsThePlayerAndTheGoldBoxIsTakenByItsAction()
        {
            Run("tap Pos_GoldBox"); Run("seconds 4");
            // The last ClosestTargetInTriggerBoxChangedEvent names the target that is currently
            // closest. It changes from GoldBox_1 to Axe as the player moves.
            Assert.Equal("GoldBox_1", run.Published<ClosestTargetInTriggerBoxChangedEvent>().Last().target.name);
            Run("tap Pos_Axe"); Run("seconds 3");
            Assert.Equal("Axe", run.Published<ClosestTargetInTriggerBoxChangedEvent>().Last().target.name);
            // The gold box is no longer the closest: the HUD's action button no longer takes it.
            Run("click BtnAction"); GameHost.Frames(2);
            // "Status_1" is the gold box actor's untaken status, which stays unchanged because the
            // action went to the axe.
            Assert.Equal("Status_1", DialogueLua.GetActorField("GoldBox_1", "Status").AsString);

            Run("tap Pos_GoldBox"); Run("seconds 4");
            Run("click BtnAction"); GameHost.Frames(2);
            // Back at the box, the action button now takes it and the actor's Status becomes
            // "Status_0".
            Assert.Equal("Status_0", DialogueLua.GetActorField("GoldBox_1", "Status").AsString);
        }

        [Fact]
        public void ATakenGoldBoxIsGoneAndStaysGoneAfterContinue()
        {
            Run("tap Pos_GoldBox"); Run("seconds 4");
            // Taking the box deactivates its object. The save that follows includes the player's
            // position, so Continue resumes here.
            Run("click BtnAction"); Run("seconds 2");
            Assert.False(MMTools.GetObject(MMObjectType.Item, "GoldBox_1").activeSelf);
            run.Publish(new SaveGameDataCommand { ShouldSavePlayerPosition = true });

            // This is the same two-step reboot as GameDataTests' Restart, on this run's work
            // folder, so only what was saved survives. Continue must then restore the box as
            // taken.
            new GameRun(1);
            new GameRun(3, run.WorkFolder);
            Run("seconds 9"); Run("click BtnContinue"); Run("seconds 8");
            Assert.False(MMTools.GetObject(MMObjectType.Item, "GoldBox_1").activeSelf);
        }

        [Fact]
        public void AfterContinueInTheSameRunTheGirlOffersHerQuestWindowAgain()
        {
            StartQuest(); PlayToEnd();
            // Pause, back to the menu, confirm, then Continue. This reloads the saved game within
            // the same process.
            Run("click BtnPause"); Run("click BtnToMenu"); Run("click BtnGroup/BtnYes"); Run("seconds 15");
            Run("click BtnContinue"); Run("seconds 15");
            // The event list is cleared after the reload, so the check below sees only what the
            // second icon tap publishes. The window opens again with no AnalyticsQuestStartEvent.
            run.Events.Clear();
            Run(NearGirl); Run("seconds 3");
            Run("tap " + GirlIcon); Run("seconds 1");
            Assert.Equal(GameStatus.Popup, GameManager.GameStatus);
            Assert.Empty(run.Published<AnalyticsQuestStartEvent>());
        }

        // ---- teleport ----

        [Fact]
        public void TheTeleportAsksAndMovesThePlayerToItsTarget()
        {
            // Walking onto the teleport opens a confirmation in Popup status. OK puts the player
            // exactly on the Target child's iso position.
            Run("tap Pos_Teleport"); Run("seconds 3");
            Assert.Equal(GameStatus.Popup, GameManager.GameStatus);
            Run("click BtnOk"); Run("seconds 1");
            Assert.Equal(Iso("Teleport_1/Target"), PlayerIso);
        }

        // ---- the portal, locked while the quest runs, then into the next level ----

        [Fact]
        public void ThePortalIsLockedDuringTheQuestAndLeadsToTheNextLevelAfterIt()
        {
            // The portal model is taken before the quest starts. The quest's first entry locks the
            // portal's level group.
            var portal = MMTools.GetObject(MMObjectType.Portal, "Portal_Inner_YellowBrickRoad").GetComponent<OZPortalView>().OZPortal;
            StartQuest(); PlayToEnd();
            Assert.True(portal.IsLevelGroupLocked);

            // Still in the girl's trigger box: her icon comes back with the quest's second entry.
            Assert.True(Shown(GirlIcon));
            Run("tap " + GirlIcon); Run("seconds 2");
            PlayToEnd();
            Assert.False(portal.IsLevelGroupLocked);
            // The second entry's red screen filter, black corner and focus, and the first entry's zoom, are set back.
            var filter = Camera.main.GetComponent<CameraFilter>();
            // The tuple compares all four values at once: filter color gray, corner color clear,
            // focus size 0 and orthographic size 5.
            Assert.Equal((Color.gray, Color.clear, 0f, 5f), (filter.filterColor, filter.cornerColor, filter.focusSize, Camera.main.orthographicSize));

            // Eighteen seconds cover the walk, the scene transition and the level load. Afterwards
            // the player stands on the next level's entrance marker and the camera has caught up.
            Run("tap Pos_Portal"); Run("seconds 18");
            Assert.NotNull(GameObject.Find("Level_East_YellowBrickRoad"));
            Assert.Equal(Iso("Entrance_YellowBrickRoad_TheEastCity"), PlayerIso);
            Assert.True(Near(Camera.main.transform.position, Player.transform.position));
        }

        [Fact]
        public void OutsideTheQuestThePortalToALockedGroupLeadsNowhere()
        {
            // Locking the group directly through its Lua location field, with no quest running,
            // must stop the portal from publishing any SceneTransitionCommand. The player stays in
            // Level_East_TheEastCity.
            DialogueLua.SetLocationField("LevelGroup_YellowBrickRoad", "IsLocked", true);
            run.Events.Clear();
            Run("tap Pos_Portal"); Run("seconds 5");
            Assert.Empty(run.Published<SceneTransitionCommand>());
            Assert.NotNull(GameObject.Find("Level_East_TheEastCity"));
        }
    }
}

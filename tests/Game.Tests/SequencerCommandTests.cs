/*
 * Drives the Dialogue System's sequencer commands inside a running game and checks what each one
 * leaves behind. The constructor plays through the intro and New Game into the first level, then
 * clears the recorded events. Each test hands sequences to Play, which starts them the way the
 * game does, marks when they end and steps a fixed number of frames. The tests then read back the
 * camera, its filter, characters, dialogue portraits, Lua fields and the commands published on the
 * run.
 */
using System.IO;
using System.Linq;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sequencer commands: commands run from sequences in the first level, as the game plays them.</summary>
    public class SequencerCommandTests
    {
        /// <summary>
        /// Shared by every test in the class; because its Events are cleared after setup, anything
        /// the tests read back comes from their own sequences.
        /// </summary>
        readonly GameRun run;

        /// <summary>From the start into the first level (field camera, the player at the entrance).</summary>
        public SequencerCommandTests()
        {
            run = new GameRun();
            // These host steps must run in order: nine seconds past the intro, the New Game
            // button, then six seconds for the level to load. Their text output is thrown away.
            GameHost.Run("seconds 9", TextWriter.Null);
            GameHost.Run("click BtnNewGame", TextWriter.Null);
            GameHost.Run("seconds 6", TextWriter.Null);
            // Leaves out whatever the intro and the level load recorded, so counts such as
            // Assert.Single see only the test's own commands.
            run.Events.Clear();
        }

        /// <summary>
        /// Named after the UnityEngine.Camera type, so the body spells out the full type name to
        /// reach Camera.main.
        /// </summary>
        static GameObject Camera { get { return UnityEngine.Camera.main.gameObject; } }
        /// <summary>
        /// Found by tag on every read, so it follows whichever object carries the Player tag at
        /// that moment.
        /// </summary>
        static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

        /// <summary>Plays the sequence as the game does and runs seconds of frames; true when it has ended.</summary>
        static bool Play(string sequence, float seconds)
        {
            bool ended = false;
            // The returned sequencer is also what the game itself drives. Its
            // FinishedSequenceHandler sets the flag once every command in the sequence has ended.
            var sequencer = DialogueManager.PlaySequence(sequence);
            sequencer.FinishedSequenceHandler += () => ended = true;
            // Counts 30 frames a second plus two spare, with the fraction cut off: 1.2 s gives 36
            // + 2 = 38 frames, and 0.2 s gives 8.
            GameHost.Frames((int)(seconds * 30) + 2);
            // False means the sequence was still running after the frames ran out, which tests
            // treat as a command that never ended.
            return ended;
        }

        [Fact]
        public void CameraCommandsMoveZoomShakeAndFilterTheFieldCameraThenEnd()
        {
            var cam = UnityEngine.Camera.main;
            var filter = Camera.GetComponent<CameraFilter>();
            // Moves the player on the iso grid, then waits one frame so the transform's world
            // position catches up before it is read as the target.
            Player.GetComponent<IsoObject>().Position = new Vector3(10, -2, 0);
            GameHost.Frames(1);
            var target = Player.transform.position;

            // All five commands share a one-second duration and run side by side, so 1.2 s (38
            // frames) is enough for each to reach its end value.
            Assert.True(Play("CameraOneWayMove(Character, Player, 1); CameraZoom(4, 1); CameraScreenFilter(red, 1); CameraCornerFilter(black, 1); CameraFocus(2, 1)", 1.2f));

            // Compared to three decimal places, so the camera has to land on the player itself
            // rather than on a point near it.
            Assert.Equal(target.x, Camera.transform.position.x, 3);
            Assert.Equal(target.y, Camera.transform.position.y, 3);
            Assert.Equal(4f, cam.orthographicSize, 3);
            Assert.Equal(PixelCrushers.DialogueSystem.SequencerCommands.ColorPalette.GetColor("red"), filter.filterColor);
            Assert.Equal(Color.black, filter.cornerColor);
            Assert.Equal(2f, filter.focusSize, 3);

            // Recorded after the first sequence, so the later release is checked against where the
            // camera rested before it was fixed.
            var before = Camera.transform.position;
            Assert.True(Play("CameraMove(Character, Player, 0.5, 0.5); CameraShake(0.3, 0.3, 1, 3)", 1.2f));
            // The move plus shake leaves the move controller fixed. Only CameraFixRelease clears
            // that, and it returns the camera to the earlier position.
            Assert.True(Camera.GetComponent<CameraMoveController>().isFixed);
            Assert.True(Play("CameraFixRelease()", 1f));
            Assert.Equal(before.x, Camera.transform.position.x, 3);
            Assert.Equal(before.y, Camera.transform.position.y, 3);

            // A fade out ends with the screen filter fully black.
            Assert.True(Play("CameraFade(out, 1)", 1.2f));
            Assert.Equal(Color.black, filter.filterColor);
        }

        [Fact]
        public void StopEndsAWaitingCommandAndAMissingObjectEndsAtOnce()
        {
            // A ten-second fade stays live for the whole check. While it runs, its command
            // component sits on the sequencer's own object.
            var sequencer = DialogueManager.PlaySequence("CameraFade(in, 10)");
            GameHost.Frames(3);
            Assert.NotNull(sequencer.GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommandCameraFade>());

            // Stop ends the waiting command early. One frame later its component is gone from the
            // sequencer.
            sequencer.Stop();
            GameHost.Frames(1);

            Assert.Null(sequencer.GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommandCameraFade>());
            // No object is named Nobody. All three commands must still end within 0.2 s (eight
            // frames) instead of waiting.
            Assert.True(Play("CameraMove(Character, Nobody, 1, 1); CharacterMove(Nobody, Position_Entrance, Entrance_TheEastCity); PlayAnimation(Nobody, Talk)", 0.2f));
        }

        [Fact]
        public void StagingCommandsPlaceTurnAndAnimateTheCharacter()
        {
            // The entrance given here sets the grid position (10, -2, 0). The portrait command
            // changes the player's face and background sprites in the dialogue UI.
            Assert.True(Play("CharacterPosition(Player, Position_Entrance, Entrance_TheEastCity_YellowBrickRoad); CharacterAnimationLoop(Player, Nod); SetDialoguePortrait(Player, Face_Tinwoodman_Smile, Bg_Tinwoodman)", 0.2f));

            Assert.Equal(new Vector3(10, -2, 0), Player.GetComponent<IsoObject>().Position);
            var ui = Object.FindObjectOfType<OZDialogueUI>();
            Assert.Equal("Face_Tinwoodman_Smile", ui.pcPortraitFace.sprite.name);
            Assert.Equal("Bg_Tinwoodman", ui.pcPortraitBackground.sprite.name);

            // A walk takes many frames, so it gets eight seconds, and the end point is checked
            // within 0.5 of (4, 2, 0) rather than exactly.
            Assert.True(Play("CharacterMove(Player, Position_Entrance, Entrance_TheEastCity)", 8f));
            Assert.True(Vector3.Distance(new Vector3(4, 2, 0), Player.GetComponent<IsoObject>().Position) < 0.5f);
        }

        [Fact]
        public void FlowCommandsPublishWhatTheGameListensToAndSetLua()
        {
            // Ten flow commands in one sequence. The asserts that follow show what each one
            // publishes or writes.
            Assert.True(Play("MoveNarrationHeight(200); Continue(); ClearAllMusic(); ClearEventMusic(); ClearStoneMusic(); RefreshMusic(); ShowTriggerWindow(); ClearFx(); SetObjStatus(Character, Dorothy, Status_1); CharacterDisable(Scarecrow)", 2f));

            Assert.Equal(200f, Object.FindObjectOfType<OZDialogueUI>().narrationPanel.anchoredPosition.y);
            Assert.Single(run.Published<OnContinueDialogueCommand>());
            // The three clears are published in the order the sequence lists them, each carrying
            // its own category.
            Assert.Equal(new[] { "all", "event", "stone" }, run.Published<ClearMusicCommand>().Select(c => c.Category));
            Assert.Single(run.Published<RefreshMusicCommand>());
            Assert.Single(run.Published<ClearFxCommand>());
            Assert.Equal("Status_1", DialogueLua.GetActorField("Dorothy", "Status").AsString);
            // CharacterDisable is checked through Lua: the actor's Status field reads "None".
            Assert.Equal("None", DialogueLua.GetActorField("Scarecrow", "Status").AsString);
        }

        /// <summary>
        /// Looked up on every read, so it gives null once the girl has disappeared and the new
        /// object after Appear.
        /// </summary>
        static GameObject Girl { get { return MMTools.GetObject(MMObjectType.Character, "MunchkinGirl"); } }

        [Fact]
        public void StagingCommandsTurnAnimateFadeAndPlaceTheNpc()
        {
            var girl = Girl;
            var body = girl.GetComponentInChildren<SmoothMoves.BoneAnimation>();
            var action = girl.GetComponentInChildren<CharacterAutoAction>();
            // The balloon plays after the turn, so it is the clip that stays current once both
            // commands end.
            Assert.True(Play("CharacterDirection(MunchkinGirl, 6); BalloonAnimation(MunchkinGirl, Balloon_Question)", 1.2f));
            Assert.Equal("Balloon_Question", body.currentClipName);
            Assert.True(Play("PlayAnimation(MunchkinGirl, Bow); CharacterStatusChange(MunchkinGirl, Tinwoodman_Human)", 1.2f));
            Assert.Equal("Bow", body.currentClipName);
            // Beyond the Lua Status field, the status change also leaves texture swaps on the body
            // animation.
            Assert.NotEmpty(body.textureSwaps);
            Assert.Equal("Tinwoodman_Human", DialogueLua.GetActorField("MunchkinGirl", "Status").AsString);

            Assert.True(Play("CharacterFade(out, MunchkinGirl)", 2f));
            // Fading out drives the alpha of the auto-action's wrapping color down to zero.
            Assert.Equal(0f, action.wrappingColor.a);
            Assert.True(Play("Disappear(Character, MunchkinGirl)", 2f));
            Assert.Null(Girl);

            // Status is set in Lua before Appear, since the character is made again from the
            // actor's data.
            DialogueLua.SetActorField("MunchkinGirl", "Status", "Status_1");
            Assert.True(Play("Appear(Character, MunchkinGirl, Position_Entrance, Entrance_TheEastCity, true)", 2f));
            Assert.Equal(new Vector3(4, 2, 0), Girl.GetComponent<IsoObject>().Position);
            // The object is switched off here, so only SetObjActive can make activeSelf true
            // again.
            Girl.SetActive(false);
            Assert.True(Play("SetObjActive(Character, MunchkinGirl); ActivateBehaviorTree(Character, MunchkinGirl)", 0.2f));
            Assert.True(Girl.activeSelf);
        }

        [Fact]
        public void FxRainAndChangePlayerCommandsEnd()
        {
            // Each Fx command runs through to its end within two seconds. The asserts after it
            // show what they published.
            Assert.True(Play("GenerateFx(Fx, Fx_Smoke, 4, 2, true, 0); GenerateFxToTarget(Fx, Fx_Heart, Character, MunchkinGirl, true, 0); PlayFx(Fx_Smoke); StopFx(Fx_Smoke); CreateRainFx(); ControlRainFx(2, 1.5)", 2f));
            Assert.Single(run.Published<GenerateFxCommand>());
            // The target named as Character, MunchkinGirl reaches the published command as the
            // girl's scene object.
            Assert.Equal(Girl, run.Published<GenerateFxToTargetCommand>().Single().targetObject);
            Assert.Equal(2, run.Published<ControlFxCommand>().Count);
            // The rain is made as an object named Rain under the camera, and ClearRainFx removes
            // it again.
            Assert.Contains(Camera.GetComponentsInChildren<Transform>(), t => t.name == "Rain");
            Assert.True(Play("ClearRainFx(); ChangePlayer(Dorothy)", 2f));
            Assert.DoesNotContain(Camera.GetComponentsInChildren<Transform>(), t => t.name == "Rain");
            Assert.Equal(OZFellowName.Dorothy, OZTools.Player.OZPlayer.CharacterType);
        }

        [Fact]
        public void WindowCommandsPublishTheirScreensAndWaitForThem()
        {
            // The gallery window unlocks the gallery named by this Lua variable.
            DialogueLua.SetVariable("CurEventTrigger", "MunchkinGirl");
            var sequencer = DialogueManager.PlaySequence("ShowDialogueItem(Item_Axe); ShowGalleryWindow(); StartMiniGame(); ShowIllust(Illust_None)");
            // About five seconds of frames. The sequence is still playing because the window and
            // mini-game commands wait for their screens to report back.
            GameHost.Frames(150);
            Assert.True(sequencer.IsPlaying);
            Assert.Equal("Item_Axe", run.Published<ShowDialogueItemCommand>().Single().dialogueItemName);
            Assert.Equal("MunchkinGirl", run.Published<UnlockGalleryCommand>().Single().galleryName);
            // The gallery is shown at description index 0.
            Assert.Equal(0, run.Published<ShowGalleryCommand>().Single().descriptionIndex);
            Assert.Equal(GameStatus.MiniGame, run.Published<GameStatusChangeCommand>().Single().NextStatus);

            // Publishing the close and finish commands is what lets the waiting commands end. Two
            // frames later the whole sequence has stopped.
            run.Publish(new CloseShowGalleryWindowCommand());
            run.Publish(new PixelCrushers.DialogueSystem.SequencerCommands.FinishMiniGameCommand());
            GameHost.Frames(2);
            Assert.False(sequencer.IsPlaying);
            // Finishing the mini-game sends the game back to the status it had before.
            Assert.Single(run.Published<GameStatusChangeToPrevStatusCommand>());
        }

        [Fact]
        public void SetPortalLockLocksThePortalThroughLuaAndABadValueStopsTheCommand()
        {
            var portal = Object.FindObjectOfType<OZPortalView>();
            // Setting the lock writes the portal actor's IsLocked field in Lua.
            Assert.True(Play("SetPortalLock(Portal_Inner_YellowBrickRoad, true)", 0.2f));
            Assert.True(DialogueLua.GetActorField("Portal_Inner_YellowBrickRoad", "IsLocked").AsBool);
            // An empty lock value stops that command, and the sequence still runs on through the
            // next one to its end.
            Assert.True(Play("SetPortalLock(Portal_Inner_YellowBrickRoad, ); CharacterDirection(MunchkinGirl, 9)", 0.2f));
        }

        [Fact]
        public void StartEventStartsTheDirectionByNameAndSkipsOneWithoutValidEntry()
        {
            // The event's name is published as given, and the direction's chosen entry is recorded
            // in CurDirectionEvent.
            Assert.True(Play("StartEvent(Direction/Tile_Direction)", 0.2f));
            Assert.Equal("Direction/Tile_Direction", run.Published<StartEventCommand>().Single().eventName);
            Assert.Equal("Direction_1", DialogueLua.GetVariable("CurDirectionEvent").AsString);
            // The second play publishes nothing new, because the direction has no valid entry left
            // to start.
            Assert.True(Play("StartEvent(Direction/Tile_Direction)", 0.2f));
            Assert.Single(run.Published<StartEventCommand>());
        }

        [Fact]
        public void ChangeLevelEndsInTheNewLevelAndShowEndingPublishesTheEndingScene()
        {
            // A level load needs far more time, so this gets 20 s (602 frames). The sequence only
            // ends once the new level scene is there.
            Assert.True(Play("ChangeLevel(Level_East_YellowBrickRoad, Entrance_YellowBrickRoad_TheEastCity)", 20f));
            Assert.Equal("Level_East_YellowBrickRoad", Object.FindObjectOfType<LevelScene>().levelName);
            // The transition carries LevelSceneSettings, which name the entrance the player is
            // placed at.
            var settings = (LevelSceneSettings)run.Published<SceneTransitionCommand>().Single().SceneSettings;
            Assert.Equal("Entrance_YellowBrickRoad_TheEastCity", settings.playerPosName);

            Assert.True(Play("ShowEnding()", 0.2f));
            // Last, because the level change published the earlier transition. This one unloads
            // the new level for the ending scene.
            var ending = run.Published<SceneTransitionCommand>().Last();
            Assert.Equal("EndingScene", ending.LoadSceneName);
            Assert.Equal("Level_East_YellowBrickRoad", ending.UnloadSceneName);
        }
    }
}

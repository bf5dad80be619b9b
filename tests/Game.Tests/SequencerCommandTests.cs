using System.IO;
using System.Linq;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job Q1 (issue "Sequencer commands"): commands run from sequences in the first level, as the game plays them.</summary>
    public class SequencerCommandTests
    {
        readonly GameRun run;

        /// <summary>From the start into the first level (field camera, the player at the entrance).</summary>
        public SequencerCommandTests()
        {
            run = new GameRun();
            GameHost.Run("seconds 9", TextWriter.Null);
            GameHost.Run("click BtnNewGame", TextWriter.Null);
            GameHost.Run("seconds 6", TextWriter.Null);
            run.Events.Clear();
        }

        static GameObject Camera { get { return UnityEngine.Camera.main.gameObject; } }
        static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

        /// <summary>Plays the sequence as the game does and runs seconds of frames; true when it has ended.</summary>
        static bool Play(string sequence, float seconds)
        {
            bool ended = false;
            var sequencer = DialogueManager.PlaySequence(sequence);
            sequencer.FinishedSequenceHandler += () => ended = true;
            GameHost.Frames((int)(seconds * 30) + 2);
            return ended;
        }

        [Fact]
        public void CameraCommandsMoveZoomShakeAndFilterTheFieldCameraThenEnd()
        {
            var cam = UnityEngine.Camera.main;
            var filter = Camera.GetComponent<CameraFilter>();
            Player.GetComponent<IsoObject>().Position = new Vector3(10, -2, 0);
            GameHost.Frames(1);
            var target = Player.transform.position;

            Assert.True(Play("CameraOneWayMove(Character, Player, 1); CameraZoom(4, 1); CameraScreenFilter(red, 1); CameraCornerFilter(black, 1); CameraFocus(2, 1)", 1.2f));

            Assert.Equal(target.x, Camera.transform.position.x, 3);
            Assert.Equal(target.y, Camera.transform.position.y, 3);
            Assert.Equal(4f, cam.orthographicSize, 3);
            Assert.Equal(PixelCrushers.DialogueSystem.SequencerCommands.ColorPalette.GetColor("red"), filter.filterColor);
            Assert.Equal(Color.black, filter.cornerColor);
            Assert.Equal(2f, filter.focusSize, 3);

            var before = Camera.transform.position;
            Assert.True(Play("CameraMove(Character, Player, 0.5, 0.5); CameraShake(0.3, 0.3, 1, 3)", 1.2f));
            Assert.True(Camera.GetComponent<CameraMoveController>().isFixed);
            Assert.True(Play("CameraFixRelease()", 1f));
            Assert.Equal(before.x, Camera.transform.position.x, 3);
            Assert.Equal(before.y, Camera.transform.position.y, 3);

            Assert.True(Play("CameraFade(out, 1)", 1.2f));
            Assert.Equal(Color.black, filter.filterColor);
        }

        [Fact]
        public void StopEndsAWaitingCommandAndAMissingObjectEndsAtOnce()
        {
            var sequencer = DialogueManager.PlaySequence("CameraFade(in, 10)");
            GameHost.Frames(3);
            Assert.NotNull(sequencer.GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommandCameraFade>());

            sequencer.Stop();
            GameHost.Frames(1);

            Assert.Null(sequencer.GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommandCameraFade>());
            Assert.True(Play("CameraMove(Character, Nobody, 1, 1); CharacterMove(Nobody, Position_Entrance, Entrance_TheEastCity); PlayAnimation(Nobody, Talk)", 0.2f));
        }

        [Fact]
        public void StagingCommandsPlaceTurnAndAnimateTheCharacter()
        {
            Assert.True(Play("CharacterPosition(Player, Position_Entrance, Entrance_TheEastCity_YellowBrickRoad); CharacterAnimationLoop(Player, Nod); SetDialoguePortrait(Player, Face_Tinwoodman_Smile, Bg_Tinwoodman)", 0.2f));

            Assert.Equal(new Vector3(10, -2, 0), Player.GetComponent<IsoObject>().Position);
            var ui = Object.FindObjectOfType<OZDialogueUI>();
            Assert.Equal("Face_Tinwoodman_Smile", ui.pcPortraitFace.sprite.name);
            Assert.Equal("Bg_Tinwoodman", ui.pcPortraitBackground.sprite.name);

            Assert.True(Play("CharacterMove(Player, Position_Entrance, Entrance_TheEastCity)", 8f));
            Assert.True(Vector3.Distance(new Vector3(4, 2, 0), Player.GetComponent<IsoObject>().Position) < 0.5f);
        }

        [Fact]
        public void FlowCommandsPublishWhatTheGameListensToAndSetLua()
        {
            Assert.True(Play("MoveNarrationHeight(200); Continue(); ClearAllMusic(); ClearEventMusic(); ClearStoneMusic(); RefreshMusic(); ShowTriggerWindow(); ClearFx(); SetObjStatus(Character, Dorothy, Status_1); CharacterDisable(Scarecrow)", 2f));

            Assert.Equal(200f, Object.FindObjectOfType<OZDialogueUI>().narrationPanel.anchoredPosition.y);
            Assert.Single(run.Published<OnContinueDialogueCommand>());
            Assert.Equal(new[] { "all", "event", "stone" }, run.Published<ClearMusicCommand>().Select(c => c.Category));
            Assert.Single(run.Published<RefreshMusicCommand>());
            Assert.Single(run.Published<ClearFxCommand>());
            Assert.Equal("Status_1", DialogueLua.GetActorField("Dorothy", "Status").AsString);
            Assert.Equal("None", DialogueLua.GetActorField("Scarecrow", "Status").AsString);
        }
    }
}

/*
 * Plays the game through host commands into its first level and checks direction events started
 * from action tiles. Tapping a tile starts its direction conversation, and its sequencer commands
 * set actor status fields at once. The player's object status and its Fx_StatusChange effect
 * follow only after the conversation ends. Another direction removes MunchkinGirl and then puts
 * her back at her marked position, and the return tile in the second level changes level back to
 * the first level's entrance. The last test calls Lua SetObjStatus directly during Event status,
 * showing that the player's change waits until the status returns.
 */
using System.IO;
using Host;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Sequencer commands: the directions played from their action tiles (ChangeLevel from the second
    /// level back to the first), and the Lua SetObjStatus (EventManagerService) behind SequencerCommandSetObjStatus, with the player's status-change Fx.
    /// </summary>
    public class DirectionTileTests
    {
        /// <summary>
        /// Created before the constructor's host lines run, so the run exists while the game starts
        /// and enters the first level.
        /// </summary>
        readonly GameRun run = new GameRun();

        public DirectionTileTests()
        {
            // Fifteen seconds reach the new-game button and fifteen more load the first level.
            // TextWriter.Null discards the host's report, so a command aimed at a missing object
            // does not fail a test here by itself.
            GameHost.Run("seconds 15", TextWriter.Null);
            GameHost.Run("click BtnNewGame", TextWriter.Null);
            GameHost.Run("seconds 15", TextWriter.Null);
        }

        static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
        static OZPlayerView PlayerView { get { return Player.GetComponent<OZPlayerView>(); } }

        [Fact]
        public void WalkingOntoTheDirectionTilePlaysTheDirectionAndItsEndChangesThePlayersStatusWithTheFx()
        {
            GameHost.Run("tap Pos_TileDirection", TextWriter.Null);
            GameHost.Run("seconds 5", TextWriter.Null);
            Assert.Contains(run.Published<ConversationEvent>(), e => e.State == ConversationEventState.DialogueStart && e.EventInfo.Title == "Direction/Tile_Direction");
            Assert.Equal("Status_2", DialogueLua.GetActorField("Tinwoodman", "Status").AsString);
            // Five seconds in, the actor field already reads Status_2, but the effect object is
            // not yet under the player.
            Assert.Null(Player.transform.Find("Fx_StatusChange"));

            // Closing the illustration panel lets the conversation end. Afterwards the game is
            // back in Normal status, and the player's status and Fx appear.
            GameHost.Run("click IllustUIView/IllustPanel/CloseButton", TextWriter.Null);
            GameHost.Run("seconds 3", TextWriter.Null);

            Assert.False(DialogueManager.IsConversationActive);
            Assert.Equal(GameStatus.Normal, MMTools.GameManager.GameStatus);
            Assert.Equal(ObjectStatus.Status_2, PlayerView.OZPlayer.ObjectStatus);
            Assert.NotNull(Player.transform.Find("Fx_StatusChange"));
        }

        [Fact]
        public void TheDirectionTakesTheGirlAwayAndBringsHerBackToHerPlace()
        {
            GameHost.Run("tap Pos_TileDirection", TextWriter.Null);
            // At 1.8 seconds the girl is gone from the character lookup and her status is None;
            // 2.2 seconds later she is back.
            GameHost.Run("seconds 1.8", TextWriter.Null);
            Assert.Null(MMTools.GetObject(MMObjectType.Character, "MunchkinGirl"));
            Assert.Equal("None", DialogueLua.GetActorField("MunchkinGirl", "Status").AsString);

            GameHost.Run("seconds 2.2", TextWriter.Null);
            // Exactly one NPC view named MunchkinGirl may exist, so her return must not leave a
            // second copy. The character lookup must point to that same object, placed at the iso
            // position of Pos_MunchkinGirl.
            var girl = Assert.Single(Object.FindObjectsOfType<OZNPCView>(), v => v.name == "MunchkinGirl");
            Assert.Same(girl.gameObject, MMTools.GetObject(MMObjectType.Character, "MunchkinGirl"));
            Assert.Equal(GameObject.Find("Positions/Pos_MunchkinGirl").GetComponent<IsoObject>().Position, girl.GetComponent<IsoObject>().Position);
            Assert.Equal("Status_1", DialogueLua.GetActorField("MunchkinGirl", "Status").AsString);
        }

        [Fact]
        public void TheReturnTileInTheSecondLevelPlaysItsDirectionWhoseChangeLevelEndsAtTheFirstLevelsEntrance()
        {
            // The tile tutorial first (as host/field.txt plays it), then the portal into the second level.
            foreach (var line in new[] { "tap Pos_Tile", "seconds 3", "click continueButton", "seconds 3", "tap Pos_Portal", "seconds 18" })
                GameHost.Run(line, TextWriter.Null);
            // Cleared so the LevelStartReadyEvent End awaited below is the one from the return,
            // not from the first level's own start.
            run.Events.Clear();
            GameHost.Run("tap Pos_TileReturn", TextWriter.Null);
            GameHost.Run("seconds 3", TextWriter.Null);
            Assert.Contains(run.Published<ConversationEvent>(), e => e.State == ConversationEventState.DialogueStart && e.EventInfo.Title == "Direction/Tile_Return");

            GameHost.Run("click continueButton", TextWriter.Null);
            // ChangeLevel runs through the loading until the first level reports its start as ready.
            int frames = 0;
            // The loop waits for at most 900 frames. On each frame the ChangeLevel command must
            // still exist, which shows it is not dropped before loading completes.
            while (!run.Published<LevelStartReadyEvent>().Exists(e => e.State == LevelStartReadyEventState.End) && frames++ < 900)
            {
                Assert.NotNull(Object.FindObjectOfType<SequencerCommandChangeLevel>());
                GameHost.Frames(1);
            }
            // Two more frames let the command remove itself and the conversation close.
            GameHost.Frames(2);

            Assert.Null(Object.FindObjectOfType<SequencerCommandChangeLevel>());
            Assert.False(DialogueManager.IsConversationActive);
            Assert.Equal("Level_East_TheEastCity", Object.FindObjectOfType<LevelScene>().levelName);
            // The player must stand on the first level's entrance from the second level.
            Assert.Equal(GameObject.Find("Entrance_TheEastCity_YellowBrickRoad").GetComponent<IsoObject>().Position, Player.GetComponent<IsoObject>().Position);
        }

        [Fact]
        public void SetObjStatusChangesAFieldObjectAtOnceAndThePlayerOnlyWhenTheEventEnds()
        {
            var girl = MMTools.GetObject(MMObjectType.Character, "MunchkinGirl").GetComponent<OZNPCView>();
            // Event status is set first, so the Lua calls run as they would during an event.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            Lua.Run("SetObjStatus(\"Character\", \"MunchkinGirl\", \"Status_0\"); SetObjStatus(\"Character\", \"Player\", \"Status_2\")");
            GameHost.Frames(2);

            Assert.Equal(ObjectStatus.Status_0, girl.OZNPC.ObjectStatus);
            // The girl changed at once, while the player still has Status_1 because the game is
            // still in Event status.
            Assert.Equal(ObjectStatus.Status_1, PlayerView.OZPlayer.ObjectStatus);

            // Returning to the previous status ends the event, and only then is the player's
            // pending Status_2 applied.
            run.Publish(new GameStatusChangeToPrevStatusCommand());
            GameHost.Frames(2);
            Assert.Equal(ObjectStatus.Status_2, PlayerView.OZPlayer.ObjectStatus);
        }
    }
}

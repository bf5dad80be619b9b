using System.IO;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job Q1 (issue "Sequencer commands"): the direction played from its action tile, and the Lua SetObjStatus
    /// (EventManagerService) behind SequencerCommandSetObjStatus, with the player's status-change Fx (issue "Sound and Fx").
    /// </summary>
    public class DirectionTileTests
    {
        readonly GameRun run = new GameRun();

        public DirectionTileTests()
        {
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
            Assert.Null(Player.transform.Find("Fx_StatusChange"));

            GameHost.Run("click IllustUIView/IllustPanel/CloseButton", TextWriter.Null);
            GameHost.Run("seconds 3", TextWriter.Null);

            Assert.False(DialogueManager.IsConversationActive);
            Assert.Equal(GameStatus.Normal, MMTools.GameManager.GameStatus);
            Assert.Equal(ObjectStatus.Status_2, PlayerView.OZPlayer.ObjectStatus);
            Assert.NotNull(Player.transform.Find("Fx_StatusChange"));
        }

        [Fact]
        public void SetObjStatusChangesAFieldObjectAtOnceAndThePlayerOnlyWhenTheEventEnds()
        {
            var girl = MMTools.GetObject(MMObjectType.Character, "MunchkinGirl").GetComponent<OZNPCView>();
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            Lua.Run("SetObjStatus(\"Character\", \"MunchkinGirl\", \"Status_0\"); SetObjStatus(\"Character\", \"Player\", \"Status_2\")");
            GameHost.Frames(2);

            Assert.Equal(ObjectStatus.Status_0, girl.OZNPC.ObjectStatus);
            Assert.Equal(ObjectStatus.Status_1, PlayerView.OZPlayer.ObjectStatus);

            run.Publish(new GameStatusChangeToPrevStatusCommand());
            GameHost.Frames(2);
            Assert.Equal(ObjectStatus.Status_2, PlayerView.OZPlayer.ObjectStatus);
        }
    }
}

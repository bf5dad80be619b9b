/*
 * Drives the game manager's status stack by publishing status commands on a freshly booted
 * GameRun, and reads the result back from the GameManager view model in the kernel container. Each
 * test class creates its GameRun in a field initializer, so every test starts from its own boot
 * and work folder. The second class checks the manager's three GameObject collections the same
 * way.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class GameStatusTests
    {
        readonly GameRun run = new GameRun();
        /// <summary>
        /// Resolved on every access rather than cached, so each assertion reads whatever instance
        /// the container holds at that moment.
        /// </summary>
        GameManagerViewModel GameManager { get { return run.Resolve<GameManagerViewModel>("GameManager"); } }

        void Change(GameStatus status) { run.Publish(new GameStatusChangeCommand { NextStatus = status }); }
        void Back() { run.Publish(new GameStatusChangeToPrevStatusCommand()); }

        [Fact]
        public void PushThenPopRestoresThePreviousStatusWithOneEventEach()
        {
            Change(GameStatus.MainMenu);
            Change(GameStatus.Popup);
            // Counted before the Clear below, because both pushes publish a changed event: one for
            // MainMenu and one for Popup.
            var pushed = run.Published<GameStatusChangedEvent>().Count;
            Assert.Equal(GameStatus.Popup, GameManager.GameStatus);
            Assert.Equal(GameStatus.MainMenu, GameManager.PrevGameStatus);
            Assert.Equal(2, pushed);

            // Cleared so that the single-event check after Back sees only the pop's event.
            run.Events.Clear();
            Back();

            Assert.Equal(GameStatus.MainMenu, GameManager.GameStatus);
            Assert.Equal(GameStatus.None, GameManager.PrevGameStatus);
            var popped = Assert.Single(run.Published<GameStatusChangedEvent>());
            Assert.Equal(GameStatusChangeType.Pop, popped.ChangeType);
            Assert.Equal(GameStatus.Popup, popped.PrevStatus);
        }

        [Fact]
        public void SameStatusChangePublishesNothing()
        {
            Change(GameStatus.Popup);
            run.Events.Clear();

            // Repeating the current status publishes no changed event, and the test still expects
            // PrevGameStatus to read Popup afterwards.
            Change(GameStatus.Popup);

            Assert.Empty(run.Published<GameStatusChangedEvent>());
            Assert.Equal(GameStatus.Popup, GameManager.PrevGameStatus);
        }

        [Fact]
        public void GameToMainMenuThenMainMenuClearsTheStack()
        {
            Change(GameStatus.MainMenu);
            Change(GameStatus.Popup);
            Change(GameStatus.GameToMainMenu);
            Change(GameStatus.MainMenu);

            // Only the GameToMainMenu entry is left: a pop takes it, and a second pop finds nothing.
            Back();
            Assert.Equal((GameStatus.GameToMainMenu, GameStatus.GameToMainMenu), (GameManager.GameStatus, GameManager.PrevGameStatus));
            // With the stack empty, the pop throws InvalidOperationException, and it reaches the
            // test through Publish.
            Assert.Throws<InvalidOperationException>(() => Back());
        }
    }
}

namespace Game.Tests
{
    public class GameManagerCollectionTests
    {
        readonly GameRun run = new GameRun();
        GameManagerViewModel GameManager { get { return run.Resolve<GameManagerViewModel>("GameManager"); } }

        [Fact]
        public void RemoveCommandTakesTheItemFromTheNamedCollectionOnly()
        {
            var item = new UnityEngine.GameObject("Item");
            GameManager.CharacterCollection.Add(item);
            GameManager.ItemCollection.Add(item);

            // CollectionType picks which list loses the item, so the same object must stay in
            // CharacterCollection.
            run.Publish(new RemoveItemInGameManagerCollectionCommand { Item = item, CollectionType = CollectionType.Item });

            Assert.Empty(GameManager.ItemCollection);
            Assert.Single(GameManager.CharacterCollection);
        }

        [Fact]
        public void ResetCollectionThroughTheViewEmptiesTheThreeCollections()
        {
            GameManager.CharacterCollection.Add(new UnityEngine.GameObject("A"));
            GameManager.ItemCollection.Add(new UnityEngine.GameObject("B"));
            GameManager.PortalCollection.Add(new UnityEngine.GameObject("C"));

            // Goes through the scene's GameManagerView rather than the view model, so the view's
            // ResetCollection path is the one that must empty all three lists.
            UnityEngine.Object.FindObjectOfType<GameManagerView>().ExecuteResetCollection();

            Assert.Empty(GameManager.CharacterCollection);
            Assert.Empty(GameManager.ItemCollection);
            Assert.Empty(GameManager.PortalCollection);
        }
    }
}

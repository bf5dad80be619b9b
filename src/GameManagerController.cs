/*
 * Owns the game manager's character, item and portal collections and creates its event manager.
 * Setup clears all three collections when a level scene starts setting up. It also routes
 * published removal commands to RemoveItemInGameManagerCollection, which removes the item from the
 * collection named by the command's type.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.IOC;

public class GameManagerController : GameManagerControllerBase
{
    [Inject]
    public EventManagerController eventManagerController;

    public override void Setup()
    {
		base.Setup();

        // Only the SetupStart state triggers the clear, so other setup states leave the
        // collections untouched.
        this.OnEvent<LevelSceneSetupEvent>().Where(a => a.State == LevelSceneSetupEventState.SetupStart).Subscribe((_) =>
        {
            ResetCollection(GameManager);

        }).DisposeWith(GameManager);

        this.OnEvent<RemoveItemInGameManagerCollectionCommand>().Subscribe((a) =>
        {
            GameManager.Execute(a);

        }).DisposeWith(GameManager);
    }

    public override void InitializeGameManager(GameManagerViewModel gameManager)
    {
        base.InitializeGameManager(gameManager);

        gameManager.EventManager = eventManagerController.CreateEventManager();
    }

    public override void ResetCollection(GameManagerViewModel gameManager)
    {
        base.ResetCollection(gameManager);

        gameManager.CharacterCollection.Clear();
        gameManager.ItemCollection.Clear();
        gameManager.PortalCollection.Clear();
    }

    public override void RemoveItemInGameManagerCollection(GameManagerViewModel gameManager, RemoveItemInGameManagerCollectionCommand data)
    {
        base.RemoveItemInGameManagerCollection(gameManager, data);

        // A collection type not matched by these branches removes nothing.
        if (data.CollectionType == CollectionType.Character)
        {
            gameManager.CharacterCollection.Remove(data.Item);
        }
        else if (data.CollectionType == CollectionType.Item)
        {
            gameManager.ItemCollection.Remove(data.Item);
        }
        else if (data.CollectionType == CollectionType.Portal)
        {
            gameManager.PortalCollection.Remove(data.Item);
        }
    }
}

/*
 * Handles the main menu choices. Continue and New Game publish a scene transition from
 * MainMenuScene into a level. The gallery and credits choices publish a request that switches the
 * main menu screen by view model type.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;

using GameDataEditor;

public class MenuScreenController : MenuScreenControllerBase
{
    /// <summary>
    /// The level a new game loads, and also the level Continue falls back to when no level name has
    /// been saved.
    /// </summary>
    const string _firstLevel = "Level_East_TheEastCity";

    public override void SelectContinue(MenuScreenViewModel viewModel)
    {
        base.SelectContinue(viewModel);

        Publish(new ReloadAllDataCommand());

        if (MainMenuRoot.IsFirstMainMenuSinceLogin)
        {
            MainMenuRoot.IsFirstMainMenuSinceLogin = false;
        }

        var savedCurrentLevelName = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>( GDEItemKeys.Game_SaveData_SaveData ).currentLevelName;
        // A null or empty saved name falls back to _firstLevel.
        if ( string.IsNullOrEmpty( savedCurrentLevelName ) ) savedCurrentLevelName = _firstLevel;

        // Continue uses the hint loading screen and New Game uses a black screen. Both record
        // MainMenuScene as the previous scene.
        var sceneTransitionCommand = new SceneTransitionCommand()
        {
            UnloadSceneName= "MainMenuScene",
            LoadSceneName = savedCurrentLevelName,
            LoadingType = LoadingType.Hint,
            SceneSettings = new LevelSceneSettings() { prevScene = "MainMenuScene" }
        };

        Publish(sceneTransitionCommand);
    }

    public override void SelectNewGame(MenuScreenViewModel viewModel)
    {
        base.SelectNewGame(viewModel);

        MainMenuRoot.IsFirstMainMenuSinceLogin = false;

        //  Only initialize saved current level name when 2nd play
        if ( MMTools.DidSeeFirstEnding() )
        {
            // Once the name is cleared, a later Continue falls back to _firstLevel until a new
            // level name is saved.
            AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>( GDEItemKeys.Game_SaveData_SaveData ).currentLevelName = string.Empty;
            Publish( new AnalyticsStartSecondGameEvent() );
        }

		

        // New Game always loads _firstLevel, whatever level name is saved.
        var sceneTransitionCommand = new SceneTransitionCommand()
        {
            UnloadSceneName = "MainMenuScene",
            LoadSceneName = _firstLevel,
            LoadingType = LoadingType.BlackScreen,
            SceneSettings = new LevelSceneSettings() { prevScene = "MainMenuScene" }
        };

        Publish(sceneTransitionCommand);
    }

    public override void SelectIllustGallery(MenuScreenViewModel viewModel)
    {
        base.SelectIllustGallery(viewModel);

        var command = new RequestMainMenuScreenCommand();
        command.Argument = typeof(IllustGalleryScreenViewModel);
        Publish(command);
    }

    public override void SelectCredit(MenuScreenViewModel viewModel)
    {
        base.SelectCredit(viewModel);

        var command = new RequestMainMenuScreenCommand();
        command.Argument = typeof(CreditScreenViewModel);
        Publish(command);
    }
}

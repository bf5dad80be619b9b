using System;
using System.Collections;
using uFrame.Kernel;

/// <summary>
/// Sets up MainMenuScene: the game status becomes MainMenu, the main menu root shows the menu
/// screen, and the scene reports its setup done so the loading screen can leave.
/// </summary>
public class MainMenuSceneLoader : SceneLoader<MainMenuScene>
{
    protected override IEnumerator LoadScene(MainMenuScene scene, Action<float, string> progressDelegate)
    {
        EventAggregator.Publish(new GameStatusChangeCommand() { NextStatus = GameStatus.MainMenu });

        // Every visit starts on the menu screen, whatever screen was shown when the menu was left.
        EventAggregator.Publish(new RequestMainMenuScreenCommand() { Argument = typeof(MenuScreenViewModel) });

        progressDelegate(1f, "MainMenuScene");
        EventAggregator.Publish(new SceneSetupEvent() { State = SceneSetupEventState.End });
        yield break;
    }

    protected override IEnumerator UnloadScene(MainMenuScene scene, Action<float, string> progressDelegate)
    {
        yield break;
    }
}

/*
 * Tracks which main-menu screen is shown. Published screen requests are routed to
 * RequestMainMenuScreen, which stores the requested view model type as CurrentScreenType.
 * Initialization marks the menu as the first one since login.
 */
using UniRx;
using UniRx.Triggers;

using UnityEngine;
using System;

public class MainMenuRootController : MainMenuRootControllerBase
{
    public override void Setup()
    {
        base.Setup();

        this.OnEvent<RequestMainMenuScreenCommand>().Subscribe((a) =>
        {
            MainMenuRoot.ExecuteRequestMainMenuScreen(a.Argument);

        }).DisposeWith(MainMenuRoot);
    }

    public override void InitializeMainMenuRoot(MainMenuRootViewModel mainMenuRoot)
    {
        base.InitializeMainMenuRoot(mainMenuRoot);
        mainMenuRoot.IsFirstMainMenuSinceLogin = true;
    }

    public override void RequestMainMenuScreen(MainMenuRootViewModel mainMenuRoot, Type type)
    {
        mainMenuRoot.CurrentScreenType = type;
    }
}

using UniRx;

/// <summary>
/// Each main menu screen is active exactly while the main menu root shows its view model type.
/// Only real changes are written, so a screen that stays hidden never reports a hide.
/// </summary>
public class SubMainMenuScreenController : SubMainMenuScreenControllerBase
{
    public override void InitializeSubMainMenuScreen(SubMainMenuScreenViewModel viewModel)
    {
        base.InitializeSubMainMenuScreen(viewModel);

        if (MainMenuRoot == null) return;

        viewModel.IsActive = viewModel.GetType() == MainMenuRoot.CurrentScreenType;
        MainMenuRoot.CurrentScreenTypeProperty.Subscribe(type =>
        {
            var active = viewModel.GetType() == type;
            if (viewModel.IsActive != active) viewModel.IsActive = active;
        }).DisposeWith(viewModel);
    }
}

/// <summary>
/// Closing the gallery switches the main menu back to its menu screen by publishing a screen
/// request that names MenuScreenViewModel.
/// </summary>
public class IllustGalleryScreenController : IllustGalleryScreenControllerBase
{
    public override void Close(BaseUIViewModel viewModel)
    {
        base.Close(viewModel);

        var command = new RequestMainMenuScreenCommand();
        command.Argument = typeof(MenuScreenViewModel);
        Publish(command);
    }
}

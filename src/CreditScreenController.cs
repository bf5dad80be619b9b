public class CreditScreenController : CreditScreenControllerBase
{
    public override void Close(BaseUIViewModel viewModel)
    {
        base.Close(viewModel);

        // Closing the credits sends the main menu back to the menu screen.
        var command = new RequestMainMenuScreenCommand();
        command.Argument = typeof(MenuScreenViewModel);
        Publish(command);
    }
}

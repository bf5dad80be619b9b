/// <summary>
/// Initializes the pause screen through the base controller only and adds nothing else.
/// </summary>
public class PauseUIController : PauseUIControllerBase
{
    public override void InitializePauseUI(PauseUIViewModel viewModel)
    {
        base.InitializePauseUI(viewModel);
    }
}

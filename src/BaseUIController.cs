/// <summary>
/// Show opens a panel and Close shuts it, through IsActive, which the views follow. Hide and Hidden
/// leave IsActive alone: the view plays their animator triggers.
/// </summary>
public class BaseUIController : BaseUIControllerBase
{
    public override void Show(BaseUIViewModel viewModel)
    {
        base.Show(viewModel);
        if (viewModel != null && !viewModel.IsActive) viewModel.IsActive = true;
    }

    public override void Close(BaseUIViewModel viewModel)
    {
        base.Close(viewModel);
        if (viewModel != null && viewModel.IsActive) viewModel.IsActive = false;
    }
}

/// <summary>
/// Initializes the intro scene root through the base controller only and adds nothing else.
/// </summary>
public class IntroSceneRootController : IntroSceneRootControllerBase
{
    public override void InitializeIntroSceneRoot(IntroSceneRootViewModel viewModel)
    {
        base.InitializeIntroSceneRoot(viewModel);
    }
}

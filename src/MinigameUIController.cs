/// <summary>
/// No overrides; the generated base does everything.
/// </summary>
public class MinigameUIController : MinigameUIControllerBase
{
}

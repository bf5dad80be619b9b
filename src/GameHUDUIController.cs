/// <summary>
/// Adds no behavior; everything comes from GameHUDUIControllerBase.
/// </summary>
public class GameHUDUIController : GameHUDUIControllerBase
{
}

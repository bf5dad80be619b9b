/// <summary>
/// Dashboard debug tab controller that inherits everything from DashBoardDebugUIControllerBase
/// unchanged.
/// </summary>
public class DashBoardDebugUIController : DashBoardDebugUIControllerBase
{

}

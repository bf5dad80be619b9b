/// <summary>
/// Empty base, so derived events inherit no fields or properties.
/// </summary>
public class GameEndReadyEventBase
{
}

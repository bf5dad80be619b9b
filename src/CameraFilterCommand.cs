/// <summary>
/// Concrete command carrying the flash Color and Duration from its base.
/// </summary>
public class CameraFilterCommand : CameraFilterCommandBase
{
}

/// <summary>
/// Adds nothing of its own; inherits everything from SetVolumeCommandBase.
/// </summary>
public class SetVolumeCommand : SetVolumeCommandBase
{
}

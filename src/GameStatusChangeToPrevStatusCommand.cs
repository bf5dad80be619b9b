/// <summary>
/// Carries the inherited PrevEventType and PrevPopupType for restoring a status.
/// </summary>
public class GameStatusChangeToPrevStatusCommand : GameStatusChangeToPrevStatusCommandBase
{
}

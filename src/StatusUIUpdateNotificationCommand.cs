/// <summary>
/// Adds nothing of its own; all behaviour comes from StatusUIUpdateNotificationCommandBase.
/// </summary>
public class StatusUIUpdateNotificationCommand : StatusUIUpdateNotificationCommandBase
{
}

/// <summary>
/// Adds nothing itself; all members come from GameStatusChangedEventBase.
/// </summary>
public class GameStatusChangedEvent : GameStatusChangedEventBase
{
}

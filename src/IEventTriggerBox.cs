/// <summary>
/// A trigger box whose valid event the event manager service fills in on FindValidEventCommand.
/// </summary>
public interface IEventTriggerBox
{
    OZEventInfo ValidEventInfo { get; set; }
}

/// <summary>
/// Carries the inherited Sender trigger box and AvailableEventList string unchanged.
/// </summary>
public class FindValidEventCommand : FindValidEventCommandBase
{
}

/// <summary>
/// Adds nothing of its own; inherits everything from SaveAllDataEventBase.
/// </summary>
public class SaveAllDataEvent : SaveAllDataEventBase
{
}

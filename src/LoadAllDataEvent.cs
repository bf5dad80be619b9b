/// <summary>
/// Adds nothing of its own; inherits everything from LoadAllDataEventBase.
/// </summary>
public class LoadAllDataEvent : LoadAllDataEventBase
{
}

/// <summary>
/// Adds nothing of its own; inherits everything from ResetAllDataEventBase.
/// </summary>
public class ResetAllDataEvent : ResetAllDataEventBase
{
}

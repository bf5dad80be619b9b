/// <summary>
/// Adds nothing of its own; inherits everything from LoadingStartEventBase.
/// </summary>
public class LoadingStartEvent : LoadingStartEventBase
{
}

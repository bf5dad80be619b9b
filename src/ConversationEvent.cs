/// <summary>
/// Adds nothing of its own; inherits everything from ConversationEventBase.
/// </summary>
public class ConversationEvent : ConversationEventBase
{
}

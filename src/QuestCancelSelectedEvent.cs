/// <summary>
/// Concrete event whose only payload is the inherited Trigger string.
/// </summary>
public class QuestCancelSelectedEvent : QuestCancelSelectedEventBase
{
}

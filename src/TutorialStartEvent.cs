/// <summary>
/// Adds nothing of its own; all behaviour comes from TutorialStartEventBase.
/// </summary>
public class TutorialStartEvent : TutorialStartEventBase
{
}

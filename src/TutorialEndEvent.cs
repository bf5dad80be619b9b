/// <summary>
/// Adds nothing of its own; all behaviour comes from TutorialEndEventBase.
/// </summary>
public class TutorialEndEvent : TutorialEndEventBase
{
}

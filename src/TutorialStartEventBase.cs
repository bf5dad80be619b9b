/// <summary>
/// Declares no members, so a derived instance carries no data.
/// </summary>
public class TutorialStartEventBase
{
}

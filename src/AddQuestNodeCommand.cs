/// <summary>
/// Declares no members; everything it holds comes from AddQuestNodeCommandBase.
/// </summary>
public class AddQuestNodeCommand : AddQuestNodeCommandBase
{
}

/// <summary>
/// Adds nothing of its own; all behaviour comes from ShowOXWindowQuestCommandBase.
/// </summary>
public class ShowOXWindowQuestCommand : ShowOXWindowQuestCommandBase
{
}

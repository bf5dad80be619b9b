/// <summary>
/// Adds nothing of its own; all behaviour comes from ShowSystemMessageCommandBase.
/// </summary>
public class ShowSystemMessageCommand : ShowSystemMessageCommandBase
{
}

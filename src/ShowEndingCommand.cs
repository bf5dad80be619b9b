/// <summary>
/// Asks for the ending: it starts once the current quest's last conversation ends.
/// </summary>
public class ShowEndingCommand : ShowEndingCommandBase
{
}

/// <summary>
/// Concrete command whose only payload is the inherited UseSystemMessage flag.
/// </summary>
public class ResetGameDataCommand : ResetGameDataCommandBase
{
}

/// <summary>
/// Adds nothing of its own; inherits everything from LevelMessageCommandBase.
/// </summary>
public class LevelMessageCommand : LevelMessageCommandBase
{
}

/// <summary>
/// Declares no members; everything comes from GameStatusChangeCommandBase.
/// </summary>
public class GameStatusChangeCommand : GameStatusChangeCommandBase
{
}

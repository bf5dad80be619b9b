/// <summary>
/// Declares no members; everything comes from SetMusicCommandBase.
/// </summary>
public class SetMusicCommand : SetMusicCommandBase
{
}

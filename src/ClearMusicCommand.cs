/// <summary>
/// Declares no members; all its shape comes from ClearMusicCommandBase.
/// </summary>
public class ClearMusicCommand : ClearMusicCommandBase
{
}

/// <summary>
/// Declares no members; all its shape comes from SetupLevelSceneCommandBase.
/// </summary>
public class SetupLevelSceneCommand : SetupLevelSceneCommandBase
{
}

/// <summary>
/// Declares no members; all its shape comes from LevelSceneSetupEventBase.
/// </summary>
public class LevelSceneSetupEvent : LevelSceneSetupEventBase
{
}

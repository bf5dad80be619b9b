/// <summary>
/// Adds nothing itself; every member is inherited from LevelStartReadyEventBase.
/// </summary>
public class LevelStartReadyEvent : LevelStartReadyEventBase
{
}

/// <summary>
/// Declares no members; everything comes from LevelEndReadyEventBase.
/// </summary>
public class LevelEndReadyEvent : LevelEndReadyEventBase
{
}

/// <summary>
/// Stages of LevelEndReadyEvent: Start before the fade, End after it.
/// </summary>
public enum LevelEndReadyEventState
{
    Start,
    End
}

/// <summary>
/// Stages of LevelStartReadyEvent: Start when a level begins to start, End when it is ready.
/// </summary>
public enum LevelStartReadyEventState
{
    Start,
    End
}

/// <summary>
/// Stages of SaveAllDataEvent: Ready before the data is saved, Completed after.
/// </summary>
public enum SaveAllDataEventState
{
    Ready,
    Completed
}

/// <summary>
/// Stages of ResetAllDataEvent: Ready before the data is reset, Completed after.
/// </summary>
public enum ResetAllDataEventState
{
    Ready,
    Completed
}

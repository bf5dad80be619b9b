/// <summary>
/// Stages of LoadAllDataEvent: Ready before the data is loaded, Completed after.
/// </summary>
public enum LoadAllDataEventState
{
    Ready,
    Completed
}

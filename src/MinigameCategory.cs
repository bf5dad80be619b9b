/// <summary>
/// Kind of the running mini-game, set by StartMinigameTimer; None when no mini-game runs.
/// </summary>
public enum MinigameCategory
{
    None
}

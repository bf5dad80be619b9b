/// <summary>
/// What a SetMinigameGoalCommand does with its value: set the goal count, or add to the count reached.
/// </summary>
public enum MinigameGoalCommand
{
    SetMaxCount,
    CountUp
}

/// <summary>
/// Stages of a level scene setup, in the order LevelSceneService publishes LevelSceneSetupEvent.
/// </summary>
public enum LevelSceneSetupEventState
{
    SetupStart,
    SetupEnd,
    Instantiating,
    Instantiated
}

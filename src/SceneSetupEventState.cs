/// <summary>
/// Stages of SceneSetupEvent: Start when a scene begins its setup, End when it is done.
/// </summary>
public enum SceneSetupEventState
{
    Start,
    End
}

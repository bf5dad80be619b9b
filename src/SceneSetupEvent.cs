/// <summary>
/// Adds nothing of its own; inherits everything from SceneSetupEventBase.
/// </summary>
public class SceneSetupEvent : SceneSetupEventBase
{
}

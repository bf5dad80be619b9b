/// <summary>
/// Adds nothing itself; every member is inherited from SceneTransitionCommandBase.
/// </summary>
public class SceneTransitionCommand : SceneTransitionCommandBase
{
}

/// <summary>
/// Declares no members; everything comes from SceneEndReadyEventBase.
/// </summary>
public class SceneEndReadyEvent : SceneEndReadyEventBase
{
}

/// <summary>
/// Declares no members; all its shape comes from SceneStartReadyEventBase.
/// </summary>
public class SceneStartReadyEvent : SceneStartReadyEventBase
{
}

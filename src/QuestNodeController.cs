/// <summary>
/// Adds nothing to its base; QuestUIController creates quest nodes through it.
/// </summary>
public class QuestNodeController : QuestNodeControllerBase
{
}

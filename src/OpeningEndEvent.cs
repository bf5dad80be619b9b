/// <summary>
/// Marker published when the opening ends; device keys work again.
/// </summary>
public class OpeningEndEvent
{
}

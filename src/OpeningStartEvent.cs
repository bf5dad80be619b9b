/// <summary>
/// Marker published when the opening starts; device keys are ignored until OpeningEndEvent.
/// </summary>
public class OpeningStartEvent
{
}

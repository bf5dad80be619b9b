/// <summary>
/// Marker published when the gallery window opened by ShowGalleryWindow is closed; the sequencer command then ends.
/// </summary>
public class CloseShowGalleryWindowCommand
{
}

/// <summary>
/// Marker published by the Continue sequencer command to advance the current dialogue.
/// </summary>
public class OnContinueDialogueCommand
{
}

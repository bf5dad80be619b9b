/// <summary>
/// Marker published by the quest UI once the node asked for by AddQuestNode is added; the sequencer command then ends.
/// </summary>
public class FinishAddQuestNodeCommand
{
}

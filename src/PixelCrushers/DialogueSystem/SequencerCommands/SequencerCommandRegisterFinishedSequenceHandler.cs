/*
 * Adds the scene's OZDialogueUI finishedSequenceHandler to this command's sequencer's
 * FinishedSequenceHandler and ends immediately.
 */
namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandRegisterFinishedSequenceHandler : SequencerCommand
	{
		public SequencerCommandRegisterFinishedSequenceHandler ()
		{
		}

		public void Start()
		{
			OZDialogueUI ui = FindObjectOfType<OZDialogueUI>();
			
			base.Sequencer.FinishedSequenceHandler += ui.finishedSequenceHandler;
			
			Stop();
		}

				
	}
}

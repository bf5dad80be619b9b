/*
 * Runs the Lua function SetupQuestEventEnding with no arguments and ends in the same call.
 */
namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandSetupQuestEventEnding : SequencerCommand
	{
		public SequencerCommandSetupQuestEventEnding ()
		{
		}
		
		public void Start ()
		{
			Lua.Run ("return SetupQuestEventEnding()");
			Stop();
		}
	}
}

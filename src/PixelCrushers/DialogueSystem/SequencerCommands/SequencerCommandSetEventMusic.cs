using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> event music set (the sibling of ClearEventMusic) </summary>
	/// Parameter : play point (a Game_BGM / Game_EnvBGM playPoint)
	public class SequencerCommandSetEventMusic : MMSequencerCommand
	{
		public SequencerCommandSetEventMusic()
		{
		}

		public void Start()
		{
			// GameSoundService loads the play point's clips into the event layer, which is heard over the
			// field layer after a RefreshMusic(); SetupQuestEventEnding clears it after the quest's last entry.
			Publish(new SetMusicCommand { Category = "event", PlayPoint = GetParameter(0) });
			Stop();
		}
	}
}

using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> stone music set (the sibling of ClearStoneMusic) </summary>
	/// Parameter : play point (a Game_BGM / Game_EnvBGM playPoint)
	public class SequencerCommandSetStoneMusic : MMSequencerCommand
	{
		public SequencerCommandSetStoneMusic()
		{
		}

		public void Start()
		{
			// GameSoundService loads the play point's clips into the stone layer, which is heard over the
			// event and field layers after a RefreshMusic(); SetupQuestEventEnding clears it at each entry's end.
			Publish(new SetMusicCommand { Category = "stone", PlayPoint = GetParameter(0) });
			Stop();
		}
	}
}

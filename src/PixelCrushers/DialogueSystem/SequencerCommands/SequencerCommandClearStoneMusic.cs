using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> stone music cleared </summary>
	/// Parameter : 없음
	public class SequencerCommandClearStoneMusic : MMSequencerCommand
	{
		public SequencerCommandClearStoneMusic()
		{
		}

		public void Start()
		{
			// GameSoundService clears the stone music clips; a RefreshMusic() afterwards plays what is left.
			Publish(new ClearMusicCommand { Category = "stone" });
			Stop();
		}
	}
}

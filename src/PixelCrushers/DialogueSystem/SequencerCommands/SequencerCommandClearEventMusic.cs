using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> event music cleared </summary>
	/// Parameter : 없음
	public class SequencerCommandClearEventMusic : MMSequencerCommand
	{
		public SequencerCommandClearEventMusic()
		{
		}

		public void Start()
		{
			// GameSoundService clears the event music clips; a RefreshMusic() afterwards plays what is left.
			Publish(new ClearMusicCommand { Category = "event" });
			Stop();
		}
	}
}

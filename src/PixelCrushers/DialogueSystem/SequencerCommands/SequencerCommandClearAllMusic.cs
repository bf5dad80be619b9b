using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> field, event and stone music cleared </summary>
	/// Parameter : 없음
	public class SequencerCommandClearAllMusic : MMSequencerCommand
	{
		public SequencerCommandClearAllMusic()
		{
		}

		public void Start()
		{
			// GameSoundService clears the field, event and stone music clips.
			Publish(new ClearMusicCommand { Category = "all" });
			Stop();
		}
	}
}

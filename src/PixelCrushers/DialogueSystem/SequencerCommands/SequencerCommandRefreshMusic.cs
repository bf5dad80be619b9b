using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 음악 갱신 (바뀐 음악만 fade out / fade in) </summary>
	/// Parameter : fade in 시간 (기본 1), fade out 시간 (기본 1.5)
	public class SequencerCommandRefreshMusic : MMSequencerCommand
	{
		public SequencerCommandRefreshMusic()
		{
		}

		public void Start()
		{
			// GameSoundService restarts the music only when a Set/Clear marked it for refresh.
			Publish(new RefreshMusicCommand(GetParameterAsFloat(0, 1f), GetParameterAsFloat(1, 1.5f)));
			Stop();
		}
	}
}

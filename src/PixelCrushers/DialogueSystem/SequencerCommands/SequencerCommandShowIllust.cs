using System.Linq;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 일러스트 연출 보여주기 </summary>
	/// Parameter : 일러스트 id
	public class SequencerCommandShowIllust : MMSequencerCommand
	{
		public SequencerCommandShowIllust()
		{
		}

		public void Start()
		{
			string illustId = GetParameter(0);
			// Without the illustration UI or that illustration in its list nothing would ever end the
			// command, so it ends at once.
			IllustUIView view = FindObjectOfType<IllustUIView>();
			if (string.IsNullOrEmpty(illustId) || view == null || view.IllustUI == null || view.IllustUI.illustList == null ||
				!view.IllustUI.illustList.Any(a => a.illustId == illustId))
			{
				Debug.LogWarning("SequencerCommandShowIllust: no illustration '" + illustId + "' to show; skipped");
				Stop();
				return;
			}
			// The illustration UI plays it and calls OnSequenceEnd when its close button is pressed.
			Publish(new ShowIllustCommand { illustId = illustId, command = this });
		}

		public void OnSequenceEnd()
		{
			Stop();
		}
	}
}

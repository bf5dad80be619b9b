/*
 * Runs a focus fade of the given size and duration on the main camera's CameraFilter, then checks
 * fadeEnd each frame and stops once it is true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraFocus : SequencerCommand
	{
		CameraFilter _filter;

		public void Start()
		{
			_filter = Camera.main.GetComponent<CameraFilter>();
			float size = GetParameterAsFloat(0);
			float duration = GetParameterAsFloat(1);

			_filter.FocusFade(size, duration);

			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_filter.fadeEnd == false)
			{
				yield return 0;
			}

			Stop();
		}
	}
}

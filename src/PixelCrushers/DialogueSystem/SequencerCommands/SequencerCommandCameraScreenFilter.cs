/*
 * Applies a color filter through the main camera's CameraFilter, using the color name from
 * parameter 0 resolved by ColorPalette and the duration from parameter 1, and stops once filterEnd
 * is true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraScreenFilter : SequencerCommand
	{
		CameraFilter _filter;

		public void Start()
		{
			_filter = Camera.main.GetComponent<CameraFilter>();
			Color color = ColorPalette.GetColor(GetParameter(0));
			float duration = GetParameterAsFloat(1);

			_filter.SetFilter(color, duration);

			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_filter.filterEnd == false)
			{
				yield return 0;
			}

			Stop();
		}
	}
}

/*
 * Starts a corner color effect on the main camera's CameraFilter from a color name and a duration,
 * then polls cornerEnd each frame and stops once it is true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraCornerFilter : SequencerCommand
	{
		CameraFilter _filter;

		public void Start()
		{
			_filter = Camera.main.GetComponent<CameraFilter>();
			Color color = ColorPalette.GetColor(GetParameter(0));
			float duration = GetParameterAsFloat(1);

			_filter.SetCorner(color, duration);

			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_filter.cornerEnd == false)
			{
				yield return 0;
			}

			Stop();
		}
	}
}

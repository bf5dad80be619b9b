/*
 * Zooms the main camera to the size in parameter 0 over the seconds in parameter 1 through
 * CameraMoveController, then polls zoomEnd each frame and stops once it is true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraZoom : SequencerCommand
	{
		CameraMoveController _camMover;

		public void Start()
		{

			_camMover = Camera.main.GetComponent<CameraMoveController>(); //해당 CameraMover을 가져와주길.. character에서 동일
			float size = GetParameterAsFloat(0);
			float timeSec = GetParameterAsFloat(1);

			_camMover.CameraZoom(size, timeSec);
			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_camMover.zoomEnd == false)
			{
				yield return 0;
			}
			Stop();
		}
	}
}

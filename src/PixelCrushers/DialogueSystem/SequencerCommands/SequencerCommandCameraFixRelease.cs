/*
 * Calls CameraFixRelease on the main camera's CameraMoveController and finishes at once; if there
 * is no controller, it just stops.
 */
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraFixRelease : SequencerCommand
	{
		CameraMoveController _camMover;

		public void Start()
		{

			_camMover = Camera.main.GetComponent<CameraMoveController>(); //해당 CameraMover을 가져와주길.. character에서 동일

			if(_camMover == null)
			{
				Stop();
				return;
			}

			_camMover.CameraFixRelease();
			Stop();
		}
	}
}

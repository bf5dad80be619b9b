/*
 * Shakes the main camera through CameraMoveController using x power, y power, duration and repeat,
 * read from parameters 0 to 3, then waits for shakeEnd before stopping.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraShake : SequencerCommand
	{
		CameraMoveController _camMover;

		public void Start()
		{

			_camMover = Camera.main.GetComponent<CameraMoveController>(); //해당 CameraMover을 가져와주길.. character에서 동일
			float x_power = GetParameterAsFloat(0);
			float y_power = GetParameterAsFloat(1);
			float duration = GetParameterAsFloat(2);
			// repeat is read as a float and passed on unchanged.
			float repeat = GetParameterAsFloat(3);

			_camMover.CameraShaking (x_power, y_power, duration, repeat);
			StartCoroutine(WaitFxEnd());

		}

		IEnumerator WaitFxEnd()
		{
			while(_camMover.shakeEnd == false)
			{
				yield return 0;
			}

			Stop();
		}
	}
}

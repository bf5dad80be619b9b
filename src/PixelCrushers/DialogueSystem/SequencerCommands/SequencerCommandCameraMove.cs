/*
 * Moves the main camera toward an object by passing the object's x and y, a duration and a ratio
 * to CameraFocusMove, then stops once focusMoveEnd is true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraMove : SequencerCommand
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
			// Parameter 0 names an MMObjectType and parameter 1 names the object; a missing
			// controller or object ends the command without moving.
			MMObjectType type = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string name = GetParameter(1);
			GameObject obj = MMTools.GetObject(type, name);
			if(obj == null)
			{
				Stop();
				return;
			}

			float timeSec = GetParameterAsFloat(2);
			float ratio = GetParameterAsFloat(3);

			Vector3 tr = obj.transform.position;

			_camMover.CameraFocusMove(tr.x, tr.y, timeSec, ratio);

			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_camMover.focusMoveEnd == false)
			{
				yield return 0;
			}
			Stop();
		}
	}
}

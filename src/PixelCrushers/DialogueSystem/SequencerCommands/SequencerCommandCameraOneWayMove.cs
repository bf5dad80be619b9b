/*
 * Sends the main camera one way to the x and y of an object found by type and name, over the given
 * time, then stops when oneWayMoveEnd becomes true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraOneWayMove : SequencerCommand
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
			MMObjectType type = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string name = GetParameter(1);
			GameObject obj = MMTools.GetObject(type, name);
			if(obj == null)
			{
				Stop();
				return;
			}

			float timeSec = GetParameterAsFloat(2);

			// Only x and y are passed on; the target's z is ignored.
			Vector3 tr = obj.transform.position;

			_camMover.CameraOneWayMove(tr.x, tr.y, timeSec);

			StartCoroutine(WaitFxEnd());
		}

		IEnumerator WaitFxEnd()
		{
			while(_camMover.oneWayMoveEnd == false)
			{
				yield return 0;
			}
			Stop();
		}
	}
}

/*
 * Fades through the main camera's CameraFilter, toward gray for "in" or black for "out", and stops
 * the command once filterEnd becomes true.
 */
using UnityEngine;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandCameraFade : SequencerCommand
	{
		CameraFilter _filter;//fade때문에 필요하다.

		public void Start()
		{
			_filter = Camera.main.GetComponent<CameraFilter>();
			if(_filter == null)
			{
				Debug.LogError("_filter is null");
			}

			string type = GetParameter(0);
			// float.Parse throws if the duration text is missing or is not a number.
			float duration = float.Parse(GetParameter(1));

			// Any other type starts no filter, yet the wait below still polls filterEnd.
			if(type == "in")
			{
				_filter.SetFilter(Color.gray, duration);
			}
			else if(type == "out")
			{
				_filter.SetFilter(Color.black, duration);
			}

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

/*
 * Reads the first parameter as a float height, publishes it in MoveNarrationHeightCommand and ends
 * immediately.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using PixelCrushers.DialogueSystem;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 이벤트 다이얼로그 위치 이동 </summary>
	/// Parameter : 높이
	public class SequencerCommandMoveNarrationHeight : MMSequencerCommand
	{
		public SequencerCommandMoveNarrationHeight()
		{
		}

		public void Start()
		{
			float height = GetParameterAsFloat(0);
			
			Publish(new MoveNarrationHeightCommand {height = height});
			
			Stop();
		}
	}
}

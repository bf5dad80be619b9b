/*
 * Publishes OnContinueDialogueCommand with no data and ends in the same call, without waiting for
 * any handler.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;



namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 다이얼로그 계속 진행 </summary>
	/// Parameter : 없음
	public class SequencerCommandContinue : MMSequencerCommand
	{ 		
		public SequencerCommandContinue()
		{
		}

		public void Start()
		{
			Publish(new OnContinueDialogueCommand());
			Stop();
		}
	}
}

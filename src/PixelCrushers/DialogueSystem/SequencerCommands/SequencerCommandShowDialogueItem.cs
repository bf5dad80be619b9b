/*
 * Publishes ShowDialogueItemCommand with the item name from the first parameter. It then keeps the
 * command running for a fixed four seconds before ending, however long the display actually takes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using PixelCrushers.DialogueSystem;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 이벤트 다이얼로그에 아이템 획득 연출 보여주기 </summary>
	/// Parameter : 아이템 이름
	public class SequencerCommandShowDialogueItem : MMSequencerCommand
	{
		Image _ImgdialogueItem;
		
		public SequencerCommandShowDialogueItem()
		{
		}

		public IEnumerator Start()
		{
			Publish(new ShowDialogueItemCommand {dialogueItemName = GetParameter(0)});
			
			yield return new WaitForSeconds(4f);
			Stop();
		}
	}
}

/*
 * Switches the player to the fellow named in the first parameter, then ends. If the player already
 * is that character it ends at once; otherwise it sends SetPlayerCharacterTypeCommand and waits
 * one second first.
 */
using uFrame.Kernel;
using uFrame.IOC;
using System.Collections;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using uFrame;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 플레이어 변경 </summary>
	/// Parameter : 오즈 캐릭터명
	public class SequencerCommandChangePlayer : MMSequencerCommand
	{
		public SequencerCommandChangePlayer()
		{
		}
		
		public IEnumerator Start()
		{
			string destCharType = GetParameter(0);
			
			OZFellowName convDestCharType = MMTools.ConvertStringToEnum<OZFellowName>(destCharType);
			
			if(OZTools.Player.OZPlayer.CharacterType != convDestCharType) {
				OZTools.Player.OZPlayer.Execute(new SetPlayerCharacterTypeCommand{CharacterType = convDestCharType});
				// The pause is a fixed delay, not a wait on the switch completing.
				yield return new WaitForSeconds(1.0f);
			}

			Stop();
		}
		
	}
}

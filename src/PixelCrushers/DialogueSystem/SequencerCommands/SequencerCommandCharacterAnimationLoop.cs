/*
 * Starts a looping clip on a character through CharacterAutoAction and ends immediately, so later
 * sequence steps run while the loop continues. "Player" is first resolved to the Player actor's
 * CharacterType field.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using System;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 애니메이션 루프 재생 </summary>
	/// Parameter : 캐릭터명, 재생할 애니메이션 클립명
	public class SequencerCommandCharacterAnimationLoop : SequencerCommand
	{		
		public SequencerCommandCharacterAnimationLoop()
		{ }
		
		
		public void Start()
		{
			string _characterName = GetParameter(0);
			
			string animClipName = GetParameter(1);
			
			if(string.Equals(_characterName, "Player")) {
				_characterName = DialogueLua.GetActorField("Player", "CharacterType").AsString;
			}
			
			GameObject currentObj = MMTools.GetObject(MMObjectType.Character, _characterName);
			
			if(currentObj == null) {
				Stop();
				return;
			}
			
			CharacterAutoAction action = currentObj.GetComponentInChildren<CharacterAutoAction>();
			if(action == null) {
				Stop();
				return;
			}
			
			// Unlike SequencerCommandCharacterAnimation, which passes 2 and false, this passes -1
			// and true and never waits for animEnd.
			action.PlayAnimation(animClipName, -1f, true);
			
			Stop();
		}
	}
}

/*
 * Plays a clip through a character's CharacterAutoAction. Unless told not to wait, the command
 * keeps running until that component reports animEnd. A missing character or component ends it at
 * once.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using System;
using System.Collections;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{

	/// <summary> 캐릭터 애니메이션 재생 </summary>
	/// Parameter : 캐릭터명, 재생할 애니메이션 클립명, 종료할 때까지 대기 여부
	public class SequencerCommandCharacterAnimation : SequencerCommand
	{
		string _characterName = null;

		public SequencerCommandCharacterAnimation()
		{
		}

		public void Start()
		{
			_characterName = GetParameter(0);
			
			string animClipName = GetParameter(1);
			string nowait = GetParameter(2);
			
			// The literal name "Player" is replaced by the Player actor's CharacterType field
			// before the lookup.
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
			
			action.PlayAnimation(animClipName, 2f, false);
			
			// Only a null third parameter waits; any text given, even "false", ends the command
			// right away.
			if(nowait == null) {
				StartCoroutine(WaitAnimEnd(action));
			}
			else Stop ();
		}
		
		
		System.Collections.IEnumerator WaitAnimEnd(CharacterAutoAction anim)
		{
			// Polled once per frame; if animEnd never becomes true the command never stops.
			while(!anim.animEnd) {
				yield return null;
			}
			Stop();
		}
	}
}

/*
 * Fades a character in or out over 1.5 seconds through its CharacterAutoAction. The command stays
 * running until the component's fadeEnd flag turns true. A missing character or component ends it
 * immediately.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.IOC;
using PixelCrushers.DialogueSystem;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 페이드 </summary>
	/// Parameter : 페이드 방향(in, out), 캐릭터명
	public class SequencerCommandCharacterFade : SequencerCommand
	{ 

		public SequencerCommandCharacterFade()
		{}

		public void Start()
		{
			string objFadeType = GetParameter(0);
			
			string _characterName = GetParameter(1);
			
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
			
			// Only the exact lowercase "in" fades in; "out", "IN" or anything else fades out.
			if (objFadeType == "in") {				
				StartCoroutine(action.FadeIn(1.5f));
			}
			else {			
				StartCoroutine(action.FadeOut(1.5f));
			}
			
			StartCoroutine(WaitFadeEnd(action));
		}
		
		System.Collections.IEnumerator WaitFadeEnd(CharacterAutoAction anim)
		{
			// Checked once per frame after the fade coroutine has been started.
			while(!anim.fadeEnd) {
				yield return null;
			}
			Stop();
		}
	}
}

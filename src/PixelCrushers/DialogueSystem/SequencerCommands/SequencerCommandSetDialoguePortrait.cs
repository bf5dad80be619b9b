/*
 * Sets the face, and optionally the background, on the PC or NPC side of the scene's OZDialogueUI
 * portrait, then ends. The side is chosen from the speaker's Lua IsPlayer field.
 */
using PixelCrushers.DialogueSystem;
using System;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 다이얼로그 화자의 얼굴 이미지 변경 </summary>
	/// Parameter : 캐릭터명, 이미지명, 배경 이미지명
	public class SequencerCommandSetDialoguePortrait : SequencerCommand
	{
		private OZDialogueUI _ozDialogueUI;
	
		public SequencerCommandSetDialoguePortrait()
		{}

		public void Start()
		{
			string actorName = GetParameter(0);
			string faceName = GetParameter(1);
			string bgName = GetParameter(2);
			
			bool isPlayer = false;
			_ozDialogueUI = FindObjectOfType<OZDialogueUI>();
			
			// "Player" takes two lookups: the Player actor's CharacterType names another actor,
			// and that actor's IsPlayer decides the side.
			if(string.Equals(actorName, "Player")) {
				Lua.Result character = DialogueLua.GetActorField("Player", "CharacterType");
				Lua.Result playerName = DialogueLua.GetActorField(character.AsString, "IsPlayer");
				isPlayer = playerName.AsBool;
			}
			else {
				isPlayer = DialogueLua.GetActorField(actorName, "IsPlayer").AsBool;
			}
			
			if(isPlayer) {
				_ozDialogueUI.SetPortraitFacePC(faceName);
				// No background call is made when the third parameter is empty or missing.
				if(!string.IsNullOrEmpty(bgName)) _ozDialogueUI.SetPortraitBackgroundPC(bgName);
			}
			else {
				_ozDialogueUI.SetPortraitFaceNPC(faceName);
				if(!string.IsNullOrEmpty(bgName)) _ozDialogueUI.SetPortraitBackgroundNPC(bgName);
			}
			
			Stop ();
		}
	}
}

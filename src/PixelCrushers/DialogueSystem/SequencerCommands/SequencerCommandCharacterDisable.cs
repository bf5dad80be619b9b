/*
 * Starts a separate CharacterFade(out, name) sequence, then immediately sets the actor's Lua
 * Status to "None" and ends, without waiting for the fade.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using PixelCrushers.DialogueSystem;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 비활성 </summary>
	/// Parameter : 캐릭터명
	public class SequencerCommandCharacterDisable : SequencerCommand
	{ 

		public SequencerCommandCharacterDisable()
		{}

		public void Start()
		{
			string _characterName = GetParameter(0);
			
			DialogueManager.PlaySequence("CharacterFade(out, " + _characterName + ")");
			
			DialogueLua.SetActorField(_characterName, "Status", "None");
			Stop();
		}
	}
}

/*
 * Loads the texture set named by the status onto a character's BoneAnimation. It then records that
 * status in the actor's Lua Status field and ends.
 */
using PixelCrushers.DialogueSystem;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 상태 변경 </summary>
	/// Parameter : 캐릭터명, 상태
	public class SequencerCommandCharacterStatusChange : SequencerCommand
	{ 

		public SequencerCommandCharacterStatusChange()
		{}

		public void Start()
		{
			string _characterName = GetParameter(0);
			string status = GetParameter(1);
			
			GameObject currentObj = MMTools.GetObject(MMObjectType.Character, _characterName);
			
			if(currentObj == null) {
				Stop();
				return;
			}
			
			// The bone animation sits on the character's body child.
			SmoothMoves.BoneAnimation currentBA = currentObj.GetComponentInChildren<SmoothMoves.BoneAnimation>();
			
			// Without a BoneAnimation the command ends before the Lua field is written, so the
			// stored status stays as it was.
			if(currentBA == null) {
				Stop();
				return;
			}
			
			AutoSingletonManager<ResourceManager>.Instance.CharacterTextureSetLoad(status, currentBA);
			
			DialogueLua.SetActorField(_characterName, "Status", status);
			
			Stop();
		}
	}
}

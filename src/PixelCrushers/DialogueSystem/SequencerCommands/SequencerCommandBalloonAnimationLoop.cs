/*
 * Restarts a named clip on a character's child BoneAnimation and ends immediately, leaving the
 * clip playing. A missing character or BoneAnimation ends the command with nothing changed.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 말풍선 애니메이션 루프 </summary>
	/// Parameter : 캐릭터명, 재생할 애니메이션 클립명
	public class SequencerCommandBalloonAnimationLoop : SequencerCommand
	{
		SmoothMoves.BoneAnimation anim;
		string clipName;

		public SequencerCommandBalloonAnimationLoop ()
		{
		}

		public void Start ()
		{
			string characterName = GetParameter (0);
			clipName = GetParameter (1);

			GameObject currentObj = MMTools.GetObject (MMObjectType.Character, characterName);

			if (currentObj == null) {
				Stop ();
				return;
			}

			anim = currentObj.GetComponentInChildren<SmoothMoves.BoneAnimation> ();

			if (anim == null) {
				Stop ();
				return;
			}
			
			// CharacterAutoAction, if present, is disabled here, and nothing in this command turns
			// it back on.
			CharacterAutoAction action = currentObj.GetComponentInChildren<CharacterAutoAction> ();
			if(action != null) action.enabled = false;

			anim.Stop ();
			anim.Play (clipName);

			Stop ();
		}

	}
}

/*
 * Finds a character by name, disables its CharacterAutoAction if it has one, and plays the named
 * bone-animation clip. The command ends once that clip is no longer playing.
 */
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandBalloonAnimation : SequencerCommand
	{
		SmoothMoves.BoneAnimation anim;
		string clipName;

		/// <summary>Play an animation, where first parameter is object name.</summary>
		public void Start()
		{
			string characterName = GetParameter(0);
			clipName = GetParameter(1);
			GameObject obj = MMTools.GetObject(MMObjectType.Character, characterName);
			if(obj == null)
			{
				Stop();
				return;
			}
			anim = obj.GetComponentInChildren<SmoothMoves.BoneAnimation>();
			if(anim == null)
			{
				Stop();
				return;
			}
			CharacterAutoAction charAutoAction = obj.GetComponentInChildren<CharacterAutoAction>();
			if(charAutoAction != null)
			{
				charAutoAction.enabled = false;
			}
			// Stop is called before Play so that any clip already running is halted first.
			anim.Stop();
			anim.Play(clipName);
		}

		/// <summary>Stop the command when the animation has stopped playing.</summary>
		public void Update()
		{
			// Checked every frame; the command stops as soon as the named clip is no longer
			// playing.
			if(!anim.IsPlaying(clipName))
			{
				Stop();
			}
		}
	}
}

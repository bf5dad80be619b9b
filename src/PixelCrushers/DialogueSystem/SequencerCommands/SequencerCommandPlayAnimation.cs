using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary>
	/// Plays a clip on a character's bone animation and ends when it stops playing.
	/// </summary>
	public class SequencerCommandPlayAnimation : SequencerCommand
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
				// Stop is called before anim is set, so Update must not run after this return or
				// anim would be null.
				Stop();
				return;
			}
			anim = obj.GetComponentInChildren<SmoothMoves.BoneAnimation>();
			if(anim == null)
			{
				Stop();
				return;
			}
			anim.Play(clipName);
		}

		/// <summary>Stop the command when the animation has stopped playing.</summary>
		public void Update()
		{
			// Looping clips never stop, so the command would never end on one.
			if(!anim.IsPlaying(clipName))
			{
				Stop();
			}
		}
	}
}

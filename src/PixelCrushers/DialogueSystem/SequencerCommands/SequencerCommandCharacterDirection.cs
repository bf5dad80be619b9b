/*
 * Turns a character toward one of eight directions by pointing its CharacterAutoAction at a point
 * offset from its current position. An index outside 0 to 7, a missing character or a missing
 * component ends the command without turning.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 보는 방향 변경 </summary>
	/// Parameter : 캐릭터명, 보는 방향
	public class SequencerCommandCharacterDirection : SequencerCommand
	{
		public SequencerCommandCharacterDirection()
		{}

		public void Start()
		{
			string _characterName = GetParameter(0);
			
			int directionIndex = GetParameterAsInt(1);
			
			if(directionIndex < 0 || directionIndex > 7) {
				Stop();
				return;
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
			
			Vector2 direction = Vector2.zero;
			
			// Indexes go clockwise from down: 0 down, 2 left, 4 up, 6 right, with the odd ones the
			// diagonals between. For example, 3 gives (-1, 1), so the target is position + (-1, 1,
			// 0). Diagonals are not normalized.
			switch (directionIndex) {
				case 0 : direction = Vector2.down; break;
				case 1 : direction = Vector2.down+Vector2.left; break;
				case 2 : direction = Vector2.left; break;
				case 3 : direction = Vector2.left+Vector2.up; break;
				case 4 : direction = Vector2.up; break;
				case 5 : direction = Vector2.up+Vector2.right; break;
				case 6 : direction = Vector2.right; break;
				case 7 : direction = Vector2.right+Vector2.down; break;
			}
			
			action.SetDirectionTo(currentObj.transform.position + ((Vector3)direction));
			Stop();
		}
	}
}

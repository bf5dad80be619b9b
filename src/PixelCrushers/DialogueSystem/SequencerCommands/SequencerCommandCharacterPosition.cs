/*
 * Teleports a character onto another object's isometric position instead of walking it there, then
 * ends. Any movement on its PolyNavAgent is stopped first, and after the move PolyNav2D.current is
 * flagged to regenerate. If either object lacks an IsoObject, nothing moves.
 */
using PixelCrushers.DialogueSystem;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;



namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 위치 이동 </summary>
	/// Parameter : 캐릭터명, 이동 목표 오브젝트 타입, 이동 목표 오브젝트 이름
	public class SequencerCommandCharacterPosition : SequencerCommand
	{ 

		public SequencerCommandCharacterPosition()
		{}

		public void Start()
		{	
			string _characterName = GetParameter(0);
			
			GameObject currentObj = MMTools.GetObject(MMObjectType.Character, _characterName);
			
			if(currentObj == null) {
				Stop();
				return;
			}
			
			MMObjectType posType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(1));
			string posName = GetParameter(2);
			
			GameObject currentPos = MMTools.GetObject(posType, posName);
			
			if(currentPos == null) {
				Stop();
				return;
			}
			
			PolyNavAgent currentAgent = currentObj.GetComponent<PolyNavAgent>();
			if(currentAgent != null) currentAgent.Stop();
			
			IsoObject posIso = currentObj.GetComponent<IsoObject>();
			IsoObject posTarget = currentPos.GetComponent<IsoObject>();
			
			if(posIso != null && posTarget != null) {				
				posIso.Position = posTarget.Position;
				// Set only when a move actually happened.
				PolyNav2D.current.regenerateFlag = true;
			}
			
			Stop();
		}
	}
}

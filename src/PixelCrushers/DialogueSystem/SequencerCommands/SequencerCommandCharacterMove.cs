/*
 * Walks a character to another object's position and stays running until its PolyNavAgent reports
 * the destination reached or invalid. "Player" is first resolved to the Player actor's
 * CharacterType field. A missing character, target or agent ends the command. The agent is kept in
 * a field so both handlers can be removed when the move ends or when this command's object is
 * destroyed.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using System;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 캐릭터 이동 </summary>
	/// Parameter : 캐릭터명, 이동 목표 오브젝트 타입, 이동 목표 오브젝트 이름
	public class SequencerCommandCharacterMove : SequencerCommand
	{
		PolyNavAgent _agent = null;
		string _characterName = null;

		public SequencerCommandCharacterMove()
		{}
		
		public void Start()
		{
			_characterName = GetParameter(0);
			
			if(string.Equals(_characterName, "Player")) {
				_characterName = DialogueLua.GetActorField("Player", "CharacterType").AsString;
			}
			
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
			
			if(VectorHelper.V3Equal(currentPos.transform.position, currentObj.transform.position)) {
				Stop();
			}
			
			_agent = currentObj.GetComponent<PolyNavAgent>();			
			
			if(_agent != null) {
				_agent.OnDestinationInvalid += MoveEnds;
				_agent.OnDestinationReached += MoveEnds;
				
				BaseCharacterView charView = currentObj.GetComponent<BaseCharacterView>();
				
				// BaseCharacterView.Move drives the walk itself; the two agent events subscribed
				// above are what end the command.
				StartCoroutine(charView.Move(currentPos.transform.position));
			}
			else {
				Stop();
			}
		}
		
		/// <summary>
		/// Unsubscribes before stopping, so later events from the same agent no longer call into
		/// this command.
		/// </summary>
		void MoveEnds()
		{
			_agent.OnDestinationInvalid -= MoveEnds;
			_agent.OnDestinationReached -= MoveEnds;
			Stop();
		}
		
		/// <summary>
		/// Covers a command destroyed before either agent event fired.
		/// </summary>
		void OnDestroy()
		{
			if(_agent != null) {
				_agent.OnDestinationInvalid -= MoveEnds;
				_agent.OnDestinationReached -= MoveEnds;
			}
		}
	}
}

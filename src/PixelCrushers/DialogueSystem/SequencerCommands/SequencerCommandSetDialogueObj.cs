/*
 * Places, removes, activates or changes the status of scene objects found by type and name.
 * SequencerCommandAppear and SequencerCommandDisappear run as coroutines so a fade can finish
 * before the command stops; the others end in one call. SequencerCommandSetObjStatus and
 * SequencerCommandSetPortalLock build a Lua call string and run it, escaping the arguments they
 * quote.
 */
using System;
using System.Collections;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using System.Text;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 오브젝트 나타남 </summary>
	/// Parameter : 오브젝트 타입, 오브젝트명, 대상 오브젝트 타입, 대상 오브젝트명, 화면에 바로 출력할지 여부(true일 경우 fade in 적용), 방향
	public class SequencerCommandAppear : MMSequencerCommand
	{
		public SequencerCommandAppear()
		{
		}

		public IEnumerator Start()
		{
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string objName = GetParameter(1);
			
			MMObjectType posType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(2));
			string posName = GetParameter(3);
			
			bool isFadeIn = GetParameterAsBool(4);
			// A missing sixth parameter gives direction 1; the number is cast straight to
			// ObjectDirection.
			int directionIndex = GetParameterAs<int>(5, 1);
			
			bool isActorInDB = DialogueManager.MasterDatabase.IsPlayer(objName);
			// An actor that the database's IsPlayer check accepts and whose Status field reads
			// Status_0 is not shown at all.
			if(isActorInDB) {
				if(MMTools.ConvertStringToEnum<ObjectStatus>(DialogueLua.GetActorField(objName, "Status").AsString) == ObjectStatus.Status_0) {
					Stop();
					yield break;
				}
			}
			
			GameObject goObj = MMTools.GetObject(objType, objName);
			// A new object is created at the target; an existing one is only moved there, which
			// needs an IsoObject on it.
			if(goObj == null) {
				goObj = MMTools.CreateObject(objType, objName, posType, posName, 
					isFadeIn, (ObjectDirection)directionIndex);
			}
			else {
				goObj.GetComponent<IsoObject>().Position = MMTools.GetIsoPosition(posType, posName);
			}
			
			if(isFadeIn) {
				// Only characters and items fade here, and the command waits for the fade to end
				// before stopping.
				if(objType == MMObjectType.Character || objType == MMObjectType.Item) {
					yield return StartCoroutine(goObj.GetComponent<BaseObjectView>().FadeIn());
				}
			}
			
			Stop();
		}
	
	}
	
	/// <summary> 오브젝트 사라짐 </summary>
	/// Parameter : 오브젝트 타입, 오브젝트명
	public class SequencerCommandDisappear : MMSequencerCommand
	{ 
		public SequencerCommandDisappear()
		{}
		
		public IEnumerator Start()
		{
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string objName = GetParameter(1);
			
			GameObject goObj = MMTools.GetObject(objType, objName);
			
			if(goObj != null) {
				// Waits for the fade-out to finish; a missing object ends the command at once.
				yield return StartCoroutine(goObj.GetComponent<BaseObjectView>().FadeOut(false));
			}
			
			Stop();
		}
	}
	
	/// <summary> 오브젝트 상태 변경 </summary>
	/// Parameter : 오브젝트 타입, 오브젝트명, 상태값
	public class SequencerCommandSetObjStatus : SequencerCommand
	{ 
		public SequencerCommandSetObjStatus()
		{}

		public void Start()
		{
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string objName = GetParameter(1);
			string objStatus = GetParameter(2);
			
			DialogueLua.SetActorField(objName, "Status", objStatus);
			
			StringBuilder builder = new StringBuilder();
			// Each argument is quoted after escaping; for example, name a"b gives return
			// SetObjStatus("Character", "a\"b", "Status_1").
			builder.AppendFormat("return SetObjStatus({0}, {1}, {2})", "\"" + EscapeLuaString(objType.ToString()) + "\"", "\"" + EscapeLuaString(objName) + "\"", "\"" + EscapeLuaString(objStatus) + "\"");
			Lua.Run(builder.ToString());
			
			Stop();
		}
		
		static string EscapeLuaString(string value)
		{
			if(value == null) return null;
			// Backslashes are doubled first so the backslashes added for quotes and newlines are
			// not doubled again. A null value yields null, which the caller's concatenation turns
			// into an empty quoted string.
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
		}
	}
	
	/// <summary> 오브젝트 활성 </summary>
	/// Parameter : 오브젝트 타입, 오브젝트명
	public class SequencerCommandSetObjActive : SequencerCommand
	{
		public SequencerCommandSetObjActive()
		{
		}
		
		public void Start()
		{
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string objName = GetParameter(1);
			
			string player = DialogueLua.GetActorField("Player", "CharacterType").AsString;
			
			GameObject obj = null;
			// When objName matches the current Player.CharacterType, the object is looked up under
			// "Player" instead of its own name.
			if(string.Equals(player, objName)) {
				obj = MMTools.GetObject(objType, "Player");
			}
			else {
				obj = MMTools.GetObject(objType, objName);
			}
			
			if(obj != null) obj.SetActive(true);
			
			Stop();
		}
	}
	
	/// <summary> 맵 포탈 잠금/해제 </summary>
	/// Parameter : 포탈 타입, 포탈 상태값
	public class SequencerCommandSetPortalLock : SequencerCommand
	{ 
		public SequencerCommandSetPortalLock()
		{}

		public void Start()
		{
			string portalType = GetParameter(0);
			string portalLock = GetParameter(1);
			
			StringBuilder builder = new StringBuilder();
			// Only the portal type is quoted; portalLock is inserted as raw Lua text, so "true"
			// yields return SetPortalLock("X", true).
			builder.AppendFormat("return SetPortalLock({0}, {1})", "\"" + EscapeLuaString(portalType) + "\"", "" + portalLock + "");
			Lua.Run(builder.ToString());
			
			Stop();
		}
		
		static string EscapeLuaString(string value)
		{
			if(value == null) return null;
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
		}
	}
}

/*
 * Looks up an object by type and name, enables every BehaviorTree component on that object itself
 * (not on its children), then ends at once. A missing object is skipped without error.
 */
using BehaviorDesigner.Runtime;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 오브젝트의 비헤이비어 트리 활성 </summary>
	/// Parameter : 오브젝트 타입, 오브젝트명
	public class SequencerCommandActivateBehaviorTree : SequencerCommand
	{
		public SequencerCommandActivateBehaviorTree()
		{ }
		
		public void Start()
		{
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(0));
			string objName = GetParameter(1);
			
			GameObject currentObj = MMTools.GetObject(objType, objName);
			
			if(currentObj != null) {
				var bts = currentObj.GetComponents<BehaviorTree>();
				foreach(var bt in bts) {
					bt.enabled = true;
				}
			}
			
			Stop();
		}
	}
}

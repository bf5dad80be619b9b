/*
 * Enables and restarts each group-0 BehaviorTree on this GameObject or its children, succeeding in
 * one tick.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class ActivateAllChildBehaviorTree : Action {
	/// <summary>
	/// The behavior being controlled.
	/// </summary>
	private BehaviorTree[] btList;

	public override void OnAwake()
	{
		base.OnAwake();
		// Passing true includes inactive children; the list is cached once, so trees added later
		// are not seen.
		btList = gameObject.GetComponentsInChildren<BehaviorTree>(true);
	}
	
	public override TaskStatus OnUpdate()
	{
		for (int i = 0; i < this.btList.Length; i++) {
			if (btList[i].Group == 0) {
				btList[i].enabled = true;
				btList[i].Start();
			}
		}
		return TaskStatus.Success;
	}
}

/*
 * Stops and disables each active BehaviorTree below this GameObject, while leaving trees on this
 * GameObject itself running.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class DeactivateAllChildBehaviorTree : Action {
	private BehaviorTree[] currentBt;
	private BehaviorTree[] btList;

	public override void OnAwake()
	{
		base.OnAwake();
		currentBt = gameObject.GetComponents<BehaviorTree>();
		// False skips inactive children; the result also holds this object's own trees, which
		// currentBt is used to filter out.
		btList = gameObject.GetComponentsInChildren<BehaviorTree>(false);
	}

	public override TaskStatus OnUpdate()
	{
		for (int i = 0; i < btList.Length; i++) {
			bool isCurrent = false;
			for (int j = 0; j < currentBt.Length; j++) {
				if (btList[i] == currentBt[j]) {
					isCurrent = true;
				}
			}
			if (!isCurrent) {
				btList[i].StopAllCoroutines();
				btList[i].enabled = false;
			}
		}
		return TaskStatus.Success;
	}
}

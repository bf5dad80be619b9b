/*
 * Stops the ParticleSystem on each direct child of the target and deactivates that child; fails
 * when the target is unset.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class DeactivateChildParticleFx : Action {
	public SharedGameObject target;

	public override TaskStatus OnUpdate()
	{
		if (target.Value == null) {
			return TaskStatus.Failure;
		}
		for (int index = 0; index < target.Value.transform.childCount; index++) {
			ParticleSystem pSys = target.Value.transform.GetChild(index).GetComponent<ParticleSystem>();
			// Children without a ParticleSystem are left active.
			if (pSys != null) {
				pSys.Stop();
				pSys.gameObject.SetActive(false);
			}
		}
		return TaskStatus.Success;
	}
}

/*
 * Turns on every direct child of the target that has a ParticleSystem, plays it, and plays any
 * AudioSource on that same child; fails when the target is unset.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class ActivateChildParticleFx : Action {
	public SharedGameObject target;

	public override TaskStatus OnUpdate()
	{
		if (target.Value == null) {
			return TaskStatus.Failure;
		}
		// Only direct children are scanned; deeper descendants are ignored.
		for (int index = 0; index < target.Value.transform.childCount; index++) {
			ParticleSystem pSys = target.Value.transform.GetChild(index).GetComponent<ParticleSystem>();
			if (pSys != null) {
				pSys.gameObject.SetActive(true);
				pSys.Play();
				AudioSource audio = pSys.GetComponent<AudioSource>();
				if (audio != null) {
					audio.Play();
				}
			}
		}
		return TaskStatus.Success;
	}
}

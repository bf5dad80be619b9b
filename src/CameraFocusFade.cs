/*
 * Asks the main camera's CameraFilter to fade focus to focusSize over duration, succeeding at once
 * without waiting for the fade; fails if no CameraFilter was found.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class CameraFocusFade : Action {
	public float focusSize;
	public float duration;
	CameraFilter cam;

	public override void OnAwake()
	{
		base.OnAwake();
		cam = Camera.main.GetComponent<CameraFilter>();
	}

	public override TaskStatus OnUpdate()
	{
		if (cam == null) {
			return TaskStatus.Failure;
		}
		else {
			cam.FocusFade(focusSize, duration);
			return TaskStatus.Success;
		}
	}
}

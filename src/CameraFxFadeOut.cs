/*
 * Fades the main camera's CameraFilter to black over duration when the task starts, then stays
 * Running until the filter reports filterEnd.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


[TaskCategory("Dorvivex/OZ")]
public class CameraFxFadeOut : Action {
	public float duration;

	CameraFilter filter;

	public override void OnAwake()
	{
		// Looked up once, so the main camera must exist when the tree awakes.
		filter = Camera.main.GetComponent<CameraFilter>();
	}

	public override void OnStart()
	{
		base.OnStart();
		if (filter != null) {
			filter.SetFilter(Color.black, duration);
		}
	}

	public override TaskStatus OnUpdate()
	{
		if (filter == null) {
			return TaskStatus.Failure;
		}
		else if (filter.filterEnd) {
			return TaskStatus.Success;
		}
		else {
			return TaskStatus.Running;
		}
	}
}

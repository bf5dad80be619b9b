/*
 * Starts a shake of shakeX by shakeY at the given speed for duration on the main camera's
 * CameraMoveController, and succeeds immediately without waiting for it to end.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class CameraFxShake : Action {
	public float shakeX;
	public float shakeY;
	public float speed;
	public float duration;

	CameraMoveController cam;

	public override void OnAwake()
	{
		base.OnAwake();
		cam = Camera.main.GetComponent<CameraMoveController>();
	}

	public override TaskStatus OnUpdate()
	{
		if (cam == null) {
			return TaskStatus.Failure;
		}
		else {
			cam.CameraShaking(shakeX, shakeY, duration, speed);
			return TaskStatus.Success;
		}
	}
}

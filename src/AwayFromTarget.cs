/*
 * Moves this IsoObject straight away from the target's IsoObject at a fixed speed until
 * runDistance is covered. OnStart fixes the direction and time budget; OnUpdate advances the
 * position by frame time, returning Running until the budget is spent.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class AwayFromTarget : Action {

	public SharedGameObject target;
	public float speed;
	public float runDistance;

	GameObject _oldTarget;
	IsoObject _targetIsoObj;
	IsoObject _thisIsoObj;
	Vector3 _direction;

	float _duration;
	float _elapsedTime;

	public override void OnAwake()
	{
		base.OnAwake();
		_oldTarget = target.Value;
		GetComponentFromTarget();
		_thisIsoObj = GetComponent<IsoObject>();
	}

	public override void OnStart()
	{
		// Refetch the cached IsoObject only when the shared target changed.
		if (_oldTarget != target.Value) {
			_oldTarget = target.Value;
			GetComponentFromTarget();
		}

		if (_targetIsoObj == null) {
			return;
		}

		_direction = (_thisIsoObj.Position - _targetIsoObj.Position).normalized;
		// Time budget, e.g. runDistance 6 at speed 2 gives 3 seconds.
		_duration = runDistance / speed;
		_elapsedTime = 0.0f;
	}

	public override TaskStatus OnUpdate()
	{
		if (_targetIsoObj == null) {
			return TaskStatus.Failure;
		}

		// Acts as an if: returns Running after one step per tick.
		while (_elapsedTime < _duration) {
			_elapsedTime += Time.deltaTime;
			_thisIsoObj.Position += _direction * speed * Time.deltaTime;
			return TaskStatus.Running;
		}

		return TaskStatus.Success;
	}

	void GetComponentFromTarget()
	{
		if (_oldTarget != null) {
			_targetIsoObj = _oldTarget.GetComponent<IsoObject>();
		} else {
			_targetIsoObj = null;
		}
	}
}

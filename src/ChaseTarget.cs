/*
 * Moves this object toward a shared target for duration seconds. With a PolyNavAgent, the
 * destination is set once in OnStart and the task waits out the duration, then stops the agent;
 * otherwise it steps the IsoObject position straight at the target each update. The target's
 * IsoObject is re-read only when the shared target changes.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class ChaseTarget : Action
{
    public SharedGameObject target;
    public float speed;
    public float minDistance;
    public float duration;

    GameObject _oldTarget;
    IsoObject targetIsoObj;
    IsoObject thisIsoObj;
    float elapsedTime;
    PolyNavAgent agent;

    public ChaseTarget()
    {
    }

    public override void OnAwake()
    {
        base.OnAwake();
        _oldTarget = target.Value;
        GetComponentsFromTarget();
        thisIsoObj = GetComponent<IsoObject>();
        agent = GetComponent<PolyNavAgent>();
    }

    public override void OnStart()
    {
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            GetComponentsFromTarget();
        }
        // Reset so each run of the task gets its full duration.
        elapsedTime = 0;

        if(agent)
            agent.SetDestination(target.Value.transform.position);
    }

    void GetComponentsFromTarget()
    {
        if (_oldTarget != null)
            targetIsoObj = _oldTarget.GetComponent<IsoObject>();
    }

    public override TaskStatus OnUpdate()
    {
		if (agent) 
		{
			elapsedTime += Time.deltaTime;
            if (elapsedTime < duration)
                return TaskStatus.Running;

            agent.Stop();
			return TaskStatus.Success;
		}

        // Direction and distance are recomputed every update, so the straight-line path follows a
        // moving target; movement pauses while within minDistance but time still counts.
        var dir = (targetIsoObj.Position - thisIsoObj.Position).normalized;

        var distance = Vector3.Distance(targetIsoObj.Position, thisIsoObj.Position);

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            if (distance > minDistance)
            {
                thisIsoObj.Position += dir * speed * Time.deltaTime;
            }
            return TaskStatus.Running;
        }
        return TaskStatus.Success;
    }
}

/*
 * Action that enables or disables this object's PolyNavObstacle from a shared bool.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(PolyNavObstacle))]
public class SetObstacleStatus : Action
{
    public SharedBool enable;

    public override TaskStatus OnUpdate()
    {
        // The component is fetched on every update instead of cached, so one added later is still
        // found.
        PolyNavObstacle temp =GetComponent<PolyNavObstacle>();
        if (temp == null)
            return TaskStatus.Failure;
        temp.enabled = enable.Value;
        return TaskStatus.Success;
    }

}

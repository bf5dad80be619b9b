/*
 * Action that sets the active state of every GameObject in a shared list to one shared bool.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetActiveAll : Action
{

    public SharedGameObjectList targetList;
    public SharedBool active;
    public override TaskStatus OnUpdate()
    {
        // A missing list fails, while an empty list succeeds without changing anything.
        if (targetList.Value == null)
            return TaskStatus.Failure;
        for (int i = 0; i < targetList.Value.Count; i++)
        {
            targetList.Value[i].SetActive(active.Value);
        }
        return TaskStatus.Success;
    }
}

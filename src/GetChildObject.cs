/*
 * Stores the first child of this transform, by sibling index, in result; fails when there are no
 * children and leaves result unchanged.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class GetChildObject : Action
{
    public SharedGameObject result;

    public override TaskStatus OnUpdate()
    {
        if (transform.childCount > 0)
        {
            result.Value = transform.GetChild(0).gameObject;
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }
}

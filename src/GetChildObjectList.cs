/*
 * Fills result with each direct child, in sibling order.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class GetChildObjectList : Action
{
    public SharedGameObjectList result;

    public override TaskStatus OnUpdate()
    {
        // Reuses the existing list, so result.Value must not be null.
        result.Value.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            result.Value.Add(transform.GetChild(i).gameObject);
        }

        return TaskStatus.Success;
    }
}

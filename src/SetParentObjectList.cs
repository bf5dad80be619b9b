/*
 * Action that reparents every object in a shared list under one shared parent.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetParentObjectList : Action
{

    public SharedGameObject parent;
    public SharedGameObjectList objectList;
    public override TaskStatus OnUpdate()
    {
        // A missing parent or a missing list fails before any object is moved.
        if (parent.Value == null)
            return TaskStatus.Failure;
        if (objectList.Value == null)
            return TaskStatus.Failure;

        for (int i = 0; i < objectList.Value.Count; i++)
        {
            // Passing false keeps each object's local position, rotation and scale, so its world
            // placement follows the new parent.
            objectList.Value[i].transform.SetParent(parent.Value.transform, false);
        }
        return TaskStatus.Success;
    }
}

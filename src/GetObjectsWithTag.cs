/*
 * Copies every object carrying tag into a fresh list stored in result, replacing any earlier list;
 * with no matches the list is empty.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class GetObjectsWithTag : Action
{
    public SharedGameObjectList result;
    public SharedString tag;

    public override TaskStatus OnUpdate()
    {
        var findObjects = GameObject.FindGameObjectsWithTag(tag.Value);
        result.Value = new List<GameObject>(findObjects);
        return (result.IsNone) ? TaskStatus.Failure : TaskStatus.Success;
    }
}

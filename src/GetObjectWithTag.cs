/*
 * Finds an object by tag, using name only to choose among several tagged objects.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class GetObjectWithTag : Action
{
    public SharedGameObject result;
    public SharedString tag;
    public SharedString name;

    public override TaskStatus OnUpdate()
    {
        var findObjects = GameObject.FindGameObjectsWithTag(tag.Value);
        // With several matches the loop does not stop early, so the last one named name is kept; a
        // single match is taken without checking its name.
        if (findObjects.Length > 1)
        {
            int len = findObjects.Length;
            for (int i = 0; i < len; i++)
            {
                if (findObjects[i].name == name.Value)
                {
                    result.Value = findObjects[i];
                }
            }
        }
        else if (findObjects.Length == 1)
        {
            result.Value = findObjects[0];
        }
        else
        {
            return TaskStatus.Failure;
        }

        return (result.IsNone) ? TaskStatus.Failure : TaskStatus.Success;
    }
}

/*
 * Action that picks one object in a shared list at random to run the true external behavior and
 * gives every other object the fake one. It adds a BoxCollider2D and a new BehaviorTree to each
 * object.
 */
using System;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Object = System.Object;
using Random = UnityEngine.Random;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetFakeAndRealFromList : Action
{
    public SharedGameObjectList inputList;
    public ExternalBehavior fakeBehavior;
    public ExternalBehavior trueBehavior;
    public override TaskStatus OnUpdate()
    {
        // The integer Range excludes its upper bound, so with 4 objects rightIndex is 0 to 3, and
        // exactly one object gets the true behavior.
        int rightIndex =Mathf.RoundToInt(Random.Range(0, inputList.Value.Count));
        for (int i = 0; i < inputList.Value.Count; i++)
        {
            // Components are added on every run, so running the task again adds another collider
            // and tree to each object.
            inputList.Value[i].AddComponent<BoxCollider2D>();
            BehaviorTree temp=inputList.Value[i].AddComponent<BehaviorTree>();
            if (i == rightIndex)
            {
                temp.BehaviorName = trueBehavior.name;
                temp.ExternalBehavior = trueBehavior;
                continue;
            }

            temp.BehaviorName = fakeBehavior.name;
            temp.ExternalBehavior = fakeBehavior;

        }
        if (inputList.IsNone)
            return TaskStatus.Failure;

        return TaskStatus.Success;
    }
}

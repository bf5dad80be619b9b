/*
 * Three actions that broadcast a named Behavior Designer event to every BehaviorTree component on
 * a set of objects: an explicit shared list, this object's direct parent, or every active object
 * with a given tag. Each finishes in a single update, and every tree on an object receives the
 * event, not just the first.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
[TaskIcon("{SkinColor}SendEventIcon.png")]
public class SendEventToMany : global::BehaviorDesigner.Runtime.Tasks.Action
{
    /// <summary>
    /// Each entry is dereferenced in the loop, so the list must hold no null GameObjects.
    /// </summary>
    public SharedGameObjectList targets;
    public SharedString eventName;
    public override TaskStatus OnUpdate()
    {
        // Logs the list size and the event name on every run.
        Debug.Log(targets.Value.Count);
        Debug.Log(eventName.Value);
        for (int i = 0; i < targets.Value.Count; i++)
        {
            // An object can carry several trees, so all of them are collected and sent the event.
            BehaviorTree[] treeArray = targets.Value[i].GetComponents<BehaviorTree>();
            if (treeArray == null)
            {
                continue;
            }

            for (int j = 0; j < treeArray.Length; ++j)
            {
                treeArray[j].SendEvent(eventName.Value);
            }
        }
        return TaskStatus.Success;
    }
}

[TaskCategory("Dorvivex/OZ")]
[TaskIcon("{SkinColor}SendEventIcon.png")]
public class SendEventToParent : global::BehaviorDesigner.Runtime.Tasks.Action
{
    public SharedString eventName;

    public override TaskStatus OnUpdate()
    {
        // Only the immediate parent is addressed, so grandparents and siblings are never searched.
        BehaviorTree[] treeArray = transform.parent.GetComponents<BehaviorTree>();
        if (treeArray == null)
        {
            return TaskStatus.Failure;
        }

        for (int j = 0; j < treeArray.Length; ++j)
        {
            treeArray[j].SendEvent(eventName.Value);
        }
        return TaskStatus.Success;
    }
}

[TaskCategory("Dorvivex/OZ")]
[TaskIcon("{SkinColor}SendEventIcon.png")]
public class SendEventToTag : global::BehaviorDesigner.Runtime.Tasks.Action
{
    public SharedString targetTag;
    public SharedString eventName;

    public override void OnStart()
    {
    }

    public override TaskStatus OnUpdate()
    {
        // IsNone means the field is not bound to a value, so an unset tag or event name fails
        // before any search.
        if (targetTag.IsNone || eventName.IsNone)
        {
            return TaskStatus.Failure;
        }
        // FindGameObjectsWithTag returns only active objects, so inactive tagged objects never
        // receive the event.
        var gameObjs = GameObject.FindGameObjectsWithTag(targetTag.Value);
        foreach (var gameObj in gameObjs)
        {
            BehaviorTree[] treeArray = gameObj.GetComponents<BehaviorTree>();
            if (treeArray == null)
            {
                continue;
            }

            for (int i = 0; i < treeArray.Length; ++i)
            {
                treeArray[i].SendEvent(eventName.Value);
            }
            
        }
        return TaskStatus.Success;
    }


    /// <summary>
    /// Resets both inspector inputs when the task is reset in the editor.
    /// </summary>
    public override void OnReset()
    {
        targetTag = null;
        eventName = string.Empty;
    }
}

/*
 * Action that shows or hides the sprite on a child named HitIcon, which is looked up once on
 * awake, and hides it again when the behavior tree completes.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(PolyNavObstacle))]
public class SetHitIcon : Action
{
    public SharedBool enable;
    private SpriteRenderer renderer;


    public override void OnAwake()
    {
        renderer = transform.Find("HitIcon").GetComponent<SpriteRenderer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (renderer == null)
            return TaskStatus.Failure;
        // Only the renderer is toggled, and the child object itself stays active.
        renderer.enabled = enable.Value;
        return TaskStatus.Success;
    }

    public override void OnBehaviorComplete()
    {
        base.OnBehaviorComplete();
        // The icon is hidden on completion whatever the last enable value was.
        renderer.enabled = false;
    }
}

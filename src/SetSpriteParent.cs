/*
 * Action that swaps the sprite on the parent object's SpriteRenderer for a sprite assigned in the
 * inspector.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(PolyNavObstacle))]
public class SetSpriteParent : Action
{
    public Sprite newSprite;
    private SpriteRenderer renderer;


    public override void OnAwake()
    {
        // The parent is resolved only on awake, so an object with no parent at that point keeps a
        // null renderer and fails, even if it is reparented later.
        if(transform.parent!=null)
            renderer = transform.parent.GetComponent<SpriteRenderer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (renderer == null)
            return TaskStatus.Failure;
        renderer.sprite = newSprite;
        return TaskStatus.Success;
    }
}

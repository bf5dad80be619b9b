/*
 * Action that swaps the sprite on this object's SpriteRenderer, cached on awake, for a sprite
 * assigned in the inspector.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(PolyNavObstacle))]
public class SetSprite : Action
{
    public Sprite newSprite;
    private SpriteRenderer renderer;


    public override void OnAwake()
    {
        renderer = GetComponent<SpriteRenderer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (renderer == null)
            return TaskStatus.Failure;
        // An unassigned newSprite sets the renderer's sprite to null, so nothing is drawn.
        renderer.sprite = newSprite;
        return TaskStatus.Success;
    }
}

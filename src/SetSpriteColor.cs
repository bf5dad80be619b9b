/*
 * Action that applies a shared colour to this object's SpriteRenderer, cached on awake.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetSpriteColor : Action
{
    public SharedColor color;
    private SpriteRenderer _sprite;
    public override void OnAwake()
    {
        _sprite = GetComponent<SpriteRenderer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (_sprite == null)
        {
            return TaskStatus.Failure;
        }
        // The colour is read on each update, so changes to the shared variable take effect the
        // next time the task runs.
        _sprite.color = color.Value;
        return TaskStatus.Success;
    }

 
}

/*
 * Action that toggles this object's SpriteRenderer and BoxCollider2D together, with both cached on
 * awake.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetIconStatus : Action
{
    public SharedBool active;
    private SpriteRenderer _sprite;
    private BoxCollider2D _collider;
    public override void OnAwake()
    {
        _sprite = GetComponent<SpriteRenderer>();
        _collider = GetComponent<BoxCollider2D>();
    }

    public override TaskStatus OnUpdate()
    {
        // Both components are required, and if either is missing neither one is changed and the
        // task fails.
        if (_sprite != null && _collider != null)
        {
            _sprite.enabled = active.Value;
            // Disabling the collider along with the sprite means a hidden icon also stops
            // receiving 2D collider hits.
            _collider.enabled = active.Value;
            return TaskStatus.Success;
        }
        else
        {
            return TaskStatus.Failure;
        }
        
    }
}

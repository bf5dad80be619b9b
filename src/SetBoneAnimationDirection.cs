/*
 * Action that maps an eight-way direction index onto the target's CharacterAutoAction as a base
 * animation index plus a horizontal flip.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SetBoneAnimationDirection : Action
{
    public SharedGameObject target;
    public SharedInt direction;

    private CharacterAutoAction _anim;
    public override TaskStatus OnUpdate()
    {
        _anim = target.Value.GetComponent<CharacterAutoAction>();
        if (_anim == null)
        {
            _anim = target.Value.GetComponentInChildren<CharacterAutoAction>();
            if (_anim == null)
                return TaskStatus.Failure;
        }

        // An out-of-range value is written back as 0 to the shared variable itself, so other tasks
        // that read it also see 0.
        if (direction.Value > 7||direction.Value<0)
        {
            direction.Value = 0;
        }
        int dir = direction.Value;
        // Directions 5 to 7 mirror 3 to 1. For example, 6 becomes index 2 with flipToRight set,
        // while 4 stays index 4 unflipped, so animIndex always falls between 0 and 4.
        if (dir > 4)
        {
            _anim.flipToRight = true;
            // The folded index is kept locally, so the shared variable keeps its original value.
            dir = 8 - dir;
        }
        else
        {
            _anim.flipToRight = false;
        }
        _anim.animIndex = dir;


        return TaskStatus.Success;
    }
}

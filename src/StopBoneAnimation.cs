/*
 * Action that stops animation on the CharacterAutoAction of a target object or its children. The
 * component is resolved on awake and resolved again on start only when the target has changed.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class StopBoneAnimation : Action
{
    public SharedGameObject target ;
    private GameObject _oldTarget;
    private CharacterAutoAction _anim;

    public override void OnAwake()
    {
        _oldTarget = target.Value;
        GetComponentsFromTarget();
    }

    public override void OnStart()
    {
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            GetComponentsFromTarget();
        }
    }

    public override TaskStatus OnUpdate()
    {
        // No lookup is retried here, so a missing component keeps failing until the target object
        // changes and OnStart resolves it again.
        if (_anim==null)
            return TaskStatus.Failure;

        _anim.StopAnimation();
        return TaskStatus.Success;
    }

    private void GetComponentsFromTarget()
    {
        // A null target clears _anim, so OnUpdate fails.
        if (_oldTarget!=null)
        {
            _anim = _oldTarget.GetComponent<CharacterAutoAction>();
            if (_anim==null)
            {
                _anim = _oldTarget.GetComponentInChildren<CharacterAutoAction>();
            }
        }
        else
            _anim = null;
    }
}

/*
 * Action that writes a shared Vector3 into the IsoObject position of a target object, which
 * defaults to the object running the tree. The IsoObject is looked up on awake, and again on start
 * only if the target has changed.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class SetIsoPosition : Action
{
    public SharedGameObject target;
    public SharedVector3 isoPos;
    private GameObject _oldTarget;
    private IsoObject _targetIso;


    public override void OnAwake()
    {
        _oldTarget = target.Value;
        GetComponentFromTarget();
    }

    public override void OnStart()
    {
        // Writes this object back into the shared variable, so other tasks that share it see the
        // default too.
        if (target.Value == null)
            target.Value = gameObject;
        // The target can still be null on awake, which leaves _targetIso unset, and this
        // start-time check fills it in.
        if (_oldTarget!=target.Value)
        {
            _oldTarget = target.Value;
            GetComponentFromTarget();
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (isoPos.IsNone)
        {
            return TaskStatus.Failure;
        }
        // A target without an IsoObject fails here instead of throwing.
        if (_targetIso==null)
        {
            return TaskStatus.Failure;
        }
        _targetIso.Position = isoPos.Value;
        return TaskStatus.Success;
    }

    private void GetComponentFromTarget()
    {
        // A null target keeps the previous _targetIso.
        if (_oldTarget!=null)
        {
            _targetIso = _oldTarget.GetComponent<IsoObject>();
        }
    }
}

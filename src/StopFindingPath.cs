/*
 * Action that halts movement on a target, which defaults to the object running the tree. It calls
 * StopMove on a BaseCharacterView if one exists, and otherwise Stop on a PolyNavAgent. Both
 * components are looked up on awake, and again on start when the target changes.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class StopFindingPath : global::BehaviorDesigner.Runtime.Tasks.Action
{
    public SharedGameObject target;
    private GameObject _oldTarget;
    private PolyNavAgent _agent;
    private BaseCharacterView _charView;

    public override void OnAwake()
    {
        base.OnAwake();
        _oldTarget = target.Value;
        RefreshComponent();
    }

    public override void OnStart()
    {
        // A null target becomes this object and is written to the shared variable.
        if (target.Value == null)
            target.Value = gameObject;
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            RefreshComponent();
        }
    }

    public override TaskStatus OnUpdate()
    {
        // The character view takes priority, so the agent is stopped directly only when no view is
        // present.
        if (_charView!=null)
        {
            _charView.StopMove();
        }
        else if (_agent!=null)
        {
            _agent.Stop();
        }
        // Succeeds even when neither component was found.
        return TaskStatus.Success;
    }

    private void RefreshComponent()
    {
        if (_oldTarget!=null)
        {
            _charView = _oldTarget.GetComponent<BaseCharacterView>();
            _agent = _oldTarget.GetComponent<PolyNavAgent>();
        }
    }
}

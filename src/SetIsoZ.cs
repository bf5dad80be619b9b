/*
 * Action that sets only the z of a target's IsoObject position to a fixed inspector value and
 * keeps x and y. The target defaults to this object, and the component is cached on awake and
 * refreshed on start when the target changes.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Scripting;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class SetIsoZ : Action
{
    public SharedGameObject target;
    /// <summary>
    /// A plain float set in the inspector, not bound to a shared variable.
    /// </summary>
    public float zPos;
    private GameObject _oldTarget;
    private IsoObject _targetIso;


    public override void OnAwake()
    {
        _oldTarget = target.Value;
        GetComponentFromTarget();
    }

    public override void OnStart()
    {
        // A null target becomes this object and is written back to the shared variable.
        if (target.Value == null)
            target.Value = gameObject;
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            GetComponentFromTarget();
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (_targetIso == null)
        {
            return TaskStatus.Failure;
        }
        // For example, a position of (3, 5, 1) with zPos 2 becomes (3, 5, 2).
        _targetIso.Position = new Vector3(_targetIso.Position.x,_targetIso.Position.y,zPos);
        return TaskStatus.Success;
    }

    private void GetComponentFromTarget()
    {
        if (_oldTarget != null)
        {
            _targetIso = _oldTarget.GetComponent<IsoObject>();
        }
    }
}

/*
 * Behaviour-tree conditional that succeeds while a target's IsoObject lies strictly closer than
 * searchRadious to this object's IsoObject. Both components are cached: this object's in OnAwake,
 * and the target's in OnAwake and again in OnStart when the shared target changes. If either is
 * missing, the task fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[RequireComponent(typeof(IsoObject))]
[TaskCategory("Dorvivex/OZ")]
public class TargetIsNearby : Conditional
{
    public SharedGameObject target;
    public float searchRadious;

    GameObject _oldTarget;
    IsoObject _targetIso;
    IsoObject _thisIso;

    public override void OnAwake()
    {
        base.OnAwake();
        _oldTarget = target.Value;
        GetIsoFromTarget();

        _thisIso = GetComponent<IsoObject>();

        if (_thisIso == null)
            _thisIso = transform.GetComponentInParent<IsoObject>();
    }

    public override void OnStart()
    {
        base.OnStart();
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            GetIsoFromTarget();
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (_targetIso == null || _thisIso == null)
            return TaskStatus.Failure;

        // Full 3D distance, so iso height counts too; a target exactly at searchRadious fails.
        if (Vector3.Distance(_thisIso.Position, _targetIso.Position) < searchRadious)
        {
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

    void GetIsoFromTarget()
    {
        if (_oldTarget != null)
        {
            // Searches the target itself, then its parents, then its children, and keeps the first
            // IsoObject found.
            _targetIso = _oldTarget.GetComponent<IsoObject>();

            if (_targetIso == null)
                _targetIso = _oldTarget.GetComponentInParent<IsoObject>();

            if (_targetIso == null)
                _targetIso = _oldTarget.GetComponentInChildren<IsoObject>();
        }
        else
            _targetIso = null;
    }
}

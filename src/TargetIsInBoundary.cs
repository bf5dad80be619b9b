/*
 * Behaviour-tree conditional that succeeds while a target's IsoObject position lies inside a
 * shared rectangle. The target's IsoObject is looked up once in OnAwake and looked up again in
 * OnStart only when the shared target object has changed. A missing target or a target without an
 * IsoObject fails.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class TargetIsInBoundary : Conditional
{
    public SharedRect boundary;
    public SharedGameObject target;

    GameObject _oldTarget;
    IsoObject _iso;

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
        if (_iso == null)
            return TaskStatus.Failure;
        
        // Rect.Contains with a Vector3 tests only x and y, so the iso height (z) does not matter.
        if (boundary.Value.Contains(_iso.Position))
            return TaskStatus.Success;
        else
            return TaskStatus.Failure;
    }

    void GetComponentsFromTarget()
    {
        _iso = null;
        if (_oldTarget != null)
        {
            // Checks the target itself first, then its children.
            _iso = _oldTarget.GetComponent<IsoObject>();
            
            if (_iso == null)
                _iso = _oldTarget.GetComponentInChildren<IsoObject>();
        }
    }

}

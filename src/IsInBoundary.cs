/*
 * Behavior tree condition that succeeds while this object's isometric position lies inside a
 * shared rectangle, with the IsoObject cached once on awake.
 */
using System;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class IsInBoundary: Conditional
{
    public SharedRect boundary;
    private IsoObject _thisIso;
    public override void OnAwake()
    {
        _thisIso = GetComponent<IsoObject>();
    }

    public override TaskStatus OnUpdate()
    {
        // Rect.Contains with a Vector3 checks only x and y, so the z of the iso position never
        // affects the result.
        if (boundary.Value.Contains(_thisIso.Position))
            return TaskStatus.Success;
        else
            return TaskStatus.Failure;
    }
}

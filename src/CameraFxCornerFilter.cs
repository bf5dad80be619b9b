/*
 * Starts a corner effect on the main camera's CameraFilter with the configured color and duration,
 * then keeps the task running until the filter reports cornerEnd.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;

[TaskCategory("Dorvivex/OZ")]
public class CameraFxCornerFilter : Action
{
    public float duration;
    public Color color;
    CameraFilter filter;
    public CameraFxCornerFilter()
    {
    }

    public override void OnAwake()
    {
        // Looked up once; a missing component leaves filter null so OnUpdate fails.
        filter = Camera.main.GetComponent<CameraFilter>();
    }

    public override void OnStart()
    {
        base.OnStart();
        if (filter != null)
            filter.SetCorner(color, duration);
    }

    public override TaskStatus OnUpdate()
    {
        if (filter == null)
            return TaskStatus.Failure;

        if (filter.cornerEnd)
            return TaskStatus.Success;
        else
            return TaskStatus.Running;
    }
}

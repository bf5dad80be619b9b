/*
 * Behaviour-tree conditional that succeeds once for each touch that EasyTouch reports on this
 * object. The static EasyTouch handler only latches a flag, and OnUpdate consumes it. The flag is
 * cleared when the task ends, and the handler is removed when the behaviour completes.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using HedgehogTeam.EasyTouch;
using UnityEngine;

[RequireComponent(typeof(IsoObject))]
[TaskCategory("Dorvivex/OZ")]
public class TouchReceived : Conditional
{
    bool touch = false;

    public override void OnAwake()
    {
        touch = false;
        EasyTouch.On_TouchStart += HandleOn_TouchStart;
    }

    void HandleOn_TouchStart(Gesture gesture)
    {
        // Touches count only in the MiniGame status that StartMiniGame sets.
        if (gesture.pickedObject == gameObject && MMTools.GameManager.GameStatus == GameStatus.MiniGame)
        {
            touch = true;
            Debug.Log("Touch Received");
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (touch)
        {
            // Cleared as it is consumed, so one touch yields exactly one Success and later ticks
            // fail until the next touch.
            touch = false;
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

    public override void OnEnd()
    {
        // A touch latched but not consumed during this run is discarded.
        touch = false;
    }

    public override void OnBehaviorComplete()
    {
        touch = false;
        // Removes the handler from the static event, so this task is no longer called after the
        // behaviour finishes.
        EasyTouch.On_TouchStart -= HandleOn_TouchStart;
    }
}

/*
 * Behaviour-tree conditional that waits until the player uses the action button on this object.
 * While running, it publishes add or remove commands each tick depending on whether the player is
 * within activationDistance. When a ClosestTargetInTriggerBoxChangedEvent names this object, it
 * registers an action callback. When that callback fires, the task succeeds on its next tick.
 * Ending the task removes the object from the trigger list.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class WaitPlayerAction : Conditional
{
    public SharedGameObject player;
    public SharedFloat activationDistance;

    float playerTargetDistance = 0f;
    bool actionTriggered;
    IDisposable eventHook;

    AddTargetInTriggerBoxListCommand addTargetIntoListCommand;
    RemoveTargetInTriggerBoxListCommand removeTargetIntoListCommand;
    RegisterActionButtonEventCommand registerActionCommand;
    BoxCollider2D collider;

    IsoObject playerIso;
    IsoObject myIso;

    public override void OnAwake()
    {
        base.OnAwake();
        collider = transform.GetComponent<BoxCollider2D>();
        if (collider == null)
            collider = transform.GetOrAddComponent<BoxCollider2D>();

        collider.isTrigger = true;
        collider.offset = Vector2.zero;
        // Square trigger centred on the object, 2 * activationDistance per side (distance 1.5
        // gives a 3 x 3 box). It is sized only once, here, so later changes to the shared value do
        // not resize it.
        collider.size = new Vector2(activationDistance.Value * 2, activationDistance.Value * 2);
        // Commands are built once and republished every tick, so no allocation happens per frame.
        addTargetIntoListCommand = new AddTargetInTriggerBoxListCommand { target = gameObject };
        removeTargetIntoListCommand = new RemoveTargetInTriggerBoxListCommand { target = gameObject };
        registerActionCommand = new RegisterActionButtonEventCommand { ActionEvent = () => ActionTriggered() };
        // Handles every event for the task's lifetime, but only acts when the event names this
        // object.
        eventHook = uFrameKernel.Instance.OnEvent<ClosestTargetInTriggerBoxChangedEvent>().Subscribe(RegisterActionTrigger);

    }

    public override void OnStart()
    {
        base.OnStart();
        actionTriggered = false;
        // The player value may be unset at start; OnUpdate then reports failure.
        playerIso = player.Value != null ? player.Value.GetComponent<IsoObject>() : null;
        myIso = gameObject.GetComponent<IsoObject>();
    }

    public override TaskStatus OnUpdate()
    {
        if (player.Value == null)
            return TaskStatus.Failure;
        
        if (actionTriggered)
            return TaskStatus.Success;
        
        if (playerIso != null && myIso != null)
        {
            // Converting to Vector2 drops z, so only the horizontal distance on the x/y plane
            // counts. The transforms are used when either IsoObject is missing.
            playerTargetDistance = Vector2.Distance(playerIso.Position, myIso.Position);
        }
        else
        {
            playerTargetDistance = Vector2.Distance(player.Value.transform.position, transform.position);
        }

        // Within range the object is offered as an action target each tick; out of range it is
        // withdrawn. For example, with activationDistance 1.5 the object is added at a distance of
        // 1.2 and removed at 1.6.
        if (playerTargetDistance < activationDistance.Value)
        {
            uFrameKernel.Instance.Publish(addTargetIntoListCommand);
        }
        else
        {
            uFrameKernel.Instance.Publish(removeTargetIntoListCommand);
        }
        return TaskStatus.Running;
    }

    void RegisterActionTrigger(ClosestTargetInTriggerBoxChangedEvent evt)
    {
        if (evt.target == gameObject)
        {
            // The callback in registerActionCommand sets actionTriggered, which turns the next
            // OnUpdate into Success.
            uFrameKernel.Instance.Publish(registerActionCommand);
        }
    }

    public void ActionTriggered()
    {
        actionTriggered = true;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        // Withdraws the object so the action button no longer points at a task that has finished.
        uFrameKernel.Instance.Publish(removeTargetIntoListCommand);
    }

    public override void OnBehaviorComplete()
    {
        base.OnBehaviorComplete();
        eventHook.Dispose();
    }
}

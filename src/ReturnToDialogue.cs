/*
 * Action that publishes one reused FinishMiniGameCommand through the uFrame event aggregator each
 * time it runs, then succeeds.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using PixelCrushers.DialogueSystem.SequencerCommands;
using uFrame.Kernel;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class ReturnToDialogue : Action
{
    private FinishMiniGameCommand cmd;
    public override void OnAwake()
    {

        cmd=new FinishMiniGameCommand();

    }
    public override TaskStatus OnUpdate()
    {
        // Publishing is the whole effect, and the task does not wait on any handler.
        uFrameKernel.EventAggregator.Publish(cmd);
        return TaskStatus.Success;
    }
}

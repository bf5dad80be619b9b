/*
 * Action that publishes a sound-effect command through the uFrame event aggregator and succeeds at
 * once.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using uFrame.Kernel;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class PlaySFX : Action
{
    public SharedString sfxName;
    private PlayEffectSound cmd;
    public override void OnAwake()
    {
        base.OnAwake();
        cmd = new PlayEffectSound();
        // The name is copied only at awake, so later changes to sfxName do not reach the reused
        // command.
        cmd.soundName = sfxName.Value;
    }

    public override TaskStatus OnUpdate()
    {
        uFrameKernel.EventAggregator.Publish(cmd);
        return TaskStatus.Success;
    }
}

/*
 * Two actions that each publish a reused uFrame command. One sets the minigame timer from a shared
 * time limit and a category, and the other sends a goal command type with a shared integer value.
 * Each command is created on awake and its fields are refreshed on every update, so the latest
 * shared values go out on each run.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using uFrame.Kernel;

[TaskCategory("Dorvivex/OZ")]
public class StartMinigameTimer : BehaviorDesigner.Runtime.Tasks.Action
{

    public BehaviorDesigner.Runtime.SharedFloat timeLimit;
    public MinigameCategory gameCategory;
    private SetMinigameTimerCommand cmd;

    public override void OnAwake()
    {
        cmd=new SetMinigameTimerCommand();
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        cmd.time = timeLimit.Value;
        cmd.category = gameCategory;
        uFrameKernel.EventAggregator.Publish(cmd);
        return TaskStatus.Success;
    }
}
[TaskCategory("Dorvivex/OZ")]
public class SetMinigameGoal : BehaviorDesigner.Runtime.Tasks.Action
{

    /// <summary>
    /// Copied into the command's controlCommand field; the object actually published is cmd.
    /// </summary>
    public MinigameGoalCommand setType;
    public BehaviorDesigner.Runtime.SharedInt value;
    private SetMinigameGoalCommand cmd;

    public override void OnAwake()
    {
        cmd = new SetMinigameGoalCommand();
    }
    public override TaskStatus OnUpdate()
    {
        cmd.controlCommand = setType;
        cmd.value = value.Value;
        uFrameKernel.EventAggregator.Publish(cmd);
        return TaskStatus.Success;
    }


}

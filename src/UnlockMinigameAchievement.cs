/*
 * Action that, on each start, creates an UnlockAchievementCommand with a fixed achievement ID and
 * the value 100 and publishes it through the uFrame event aggregator.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using uFrame.Kernel;

[TaskCategory("Dorvivex/OZ")]
public class UnlockMinigameAchievement : global::BehaviorDesigner.Runtime.Tasks.Action
{

    public override void OnStart()
    {
        base.OnStart();
        string minigameID;
        minigameID = "ACHIEVEMENT_ID_PLACEHOLDER";
        
        UnlockAchievementCommand cmd = new UnlockAchievementCommand(minigameID,100f);
        uFrameKernel.EventAggregator.Publish(cmd);
    }
}

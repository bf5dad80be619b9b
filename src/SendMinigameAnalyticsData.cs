/*
 * Action that, on each start, fills a reused analytics event with the current quest's full name
 * and a shared fail count, then publishes it through the uFrame kernel instance.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using uFrame.Kernel;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

[TaskCategory("Dorvivex/OZ")]
public class SendMinigameAnalyticsData : Action
{
    public BehaviorDesigner.Runtime.SharedInt failCount;
    private AnalyticsMinigameClearEvent _evt;

    public override void OnAwake()
    {
        _evt=new AnalyticsMinigameClearEvent();
    }

    public override void OnStart()
    {
        base.OnStart();
        // The name is read at start, so it reflects whichever quest is current when the task
        // begins.
        _evt.gameName = MMTools.GameManager.EventManager.QuestManager.CurQuestInfo.FullName;
        _evt.failCount = failCount.Value;
        uFrameKernel.Instance.Publish(_evt);
    }

}

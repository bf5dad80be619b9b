/*
 * Behaviour-tree conditional that stays Running until the minigame reports a result through uFrame
 * events. A success event turns it to Success, sets the shared minigameResult flag and publishes
 * an analytics event, while a time-up event turns it to Failure and counts the miss. Subscriptions
 * are made once in OnAwake, and each OnStart resets the state to Running for a new attempt. The
 * subscriptions are disposed when the behaviour completes.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

[RequireComponent(typeof(IsoObject))]
[TaskCategory("Dorvivex/OZ")]
public class MinigameState : Conditional
{
    public SharedBool minigameResult;

    enum MinigameCondition
    {
        Running,
        Success,
        Failure
    }

    MinigameCondition minigameCondition;
    IDisposable successEventHook;
    IDisposable failureEventHook;

    DateTime _minigameStartDateTime;
    /// <summary>
    /// Reset only in OnAwake, so it counts every time-up across repeated runs of this task until a
    /// success reports the total.
    /// </summary>
    int _failCount;

    AnalyticsMinigameClearEvent _analyticsMinigameClearEvent;

    public override void OnAwake()
    {
        successEventHook = uFrameKernel.Instance.OnEvent<MinigameSuccessEvent>().Subscribe(Success);
        failureEventHook = uFrameKernel.Instance.OnEvent<MinigameTimeupEvent>().Subscribe(Failure);
        // One event object is reused for every success; when there is no current quest, gameName
        // keeps whatever value was last assigned.
        _analyticsMinigameClearEvent = new AnalyticsMinigameClearEvent();
        _failCount = 0;
    }

    public override void OnStart()
    {
        minigameCondition = MinigameCondition.Running;
        _minigameStartDateTime = DateTime.Now;
        minigameResult.Value = false;
    }

    void Success(MinigameSuccessEvent evt)
    {
        minigameCondition = MinigameCondition.Success;
        minigameResult.Value = true;
        _analyticsMinigameClearEvent.failCount = _failCount;
        if (MMTools.GameManager.EventManager.QuestManager.CurQuestInfo != null)
        {
            _analyticsMinigameClearEvent.gameName = MMTools.GameManager.EventManager.QuestManager.CurQuestInfo.FullName;
        }
        // Whole seconds since the latest OnStart, with the fraction dropped by the int cast (90.7
        // seconds becomes 90).
        _analyticsMinigameClearEvent.clearTimespan = (int)DateTime.Now.Subtract(_minigameStartDateTime).TotalSeconds;
        uFrameKernel.Instance.Publish(_analyticsMinigameClearEvent);
    }

    void Failure(MinigameTimeupEvent evt)
    {
        minigameCondition = MinigameCondition.Failure;
        ++_failCount;
    }

    public override TaskStatus OnUpdate()
    {
        switch (minigameCondition)
        {
            case MinigameCondition.Running:
                return TaskStatus.Running;

            case MinigameCondition.Success:
                minigameResult.Value = true;
                return TaskStatus.Success;

            case MinigameCondition.Failure:
                return TaskStatus.Failure;
        }

        return TaskStatus.Failure;
    }

    public override void OnBehaviorComplete()
    {
        base.OnBehaviorComplete();
        successEventHook.Dispose();
        failureEventHook.Dispose();
    }
}

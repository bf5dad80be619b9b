namespace OZSupurvivor
{
    using System;
    using System.Linq;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// Service of the quest book: routes AddQuestNodeCommand and GameStatusChangedEvent to the
    /// handlers below, which QuestUIService overrides.
    /// </summary>
    public class QuestUIServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<AddQuestNodeCommand>().Subscribe(this.AddQuestNodeCommandHandler).DisposeWith(this);
            this.OnEvent<GameStatusChangedEvent>().Subscribe(this.GameStatusChangedEventHandler).DisposeWith(this);
        }

        public virtual void AddQuestNodeCommandHandler(AddQuestNodeCommand data)
        {
        }

        public virtual void GameStatusChangedEventHandler(GameStatusChangedEvent data)
        {
        }
    }
}

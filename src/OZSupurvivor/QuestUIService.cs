/*
 * Shows, hides and closes the quest UI in response to level and game-status events. It keeps the
 * QuestUIView once that view is created so quest-node additions can run as coroutines on it. The
 * UI is shown only in Normal status with a quest active, either after level start or on returning
 * to Normal from a status other than MainMenu or LevelLoading. Level teardown, entering Event and
 * entering Popup hide it, and going from game to main menu closes it.
 */
namespace OZSupurvivor
{
    using Entitas;
    using System;
    using System.Linq;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UniRx;
    using UnityEngine;
    public class QuestUIService : QuestUIServiceBase
    {
        [uFrame.IOC.Inject("GameManager")]
        public GameManagerViewModel gameManager;

        [uFrame.IOC.Inject("QuestUI")]
        public QuestUIViewModel questUI;

        /// <summary>
        /// Set from ViewCreatedEvent; AddQuestNodeCommandHandler uses it, so the view must exist
        /// before the first node command.
        /// </summary>
        private QuestUIView _questUIView;
        
        public override void Setup()
        {
            base.Setup();
            
            this.OnEvent<ViewCreatedEvent>()
                .Where(a => a.View is QuestUIView)
                .Subscribe(a =>
                {
                    _questUIView = a.View as QuestUIView;
                })
                .DisposeWith(this);

            this.OnEvent<LevelStartReadyEvent>()
                .Subscribe(OnLevelStartReadyEvent)
                .DisposeWith(this);

            this.OnEvent<LevelEndReadyEvent>()
                .Subscribe(OnLevelEndReadyEvent)
                .DisposeWith(this);
        }

        /// <summary>
        /// The base handler runs first, then the node addition runs as a coroutine started on this
        /// service.
        /// </summary>
        public override void AddQuestNodeCommandHandler(AddQuestNodeCommand data)
        {
            base.AddQuestNodeCommandHandler(data);

            StartCoroutine(_questUIView.AddQuestNode(gameManager.EventManager));
        }

        public override void GameStatusChangedEventHandler(GameStatusChangedEvent data)
        {
            base.GameStatusChangedEventHandler(data);

            switch (data.Status)
            {
                case GameStatus.GameToMainMenu:
                    OnGameStatusGameToMainMenuChanged();
                    break;
                case GameStatus.Normal:
                    OnGameStatusNormalChanged(data);
                    break;
                case GameStatus.Event:
                    OnGameStatusEventChanged(data);
                    break;
                case GameStatus.Popup:
                    OnGameStatusPopupChanged(data);
                    break;
            }
        }

        /// <summary>
        /// Acts on every phase except Start, so the quest UI appears only once the level-start wait
        /// has ended.
        /// </summary>
        private void OnLevelStartReadyEvent(LevelStartReadyEvent data)
        {
            if (data.State != LevelStartReadyEventState.Start)
            {
                if (gameManager.GameStatus == GameStatus.Normal && gameManager.EventManager.QuestManager.IsOnQuest)
                {
                    questUI.ExecuteShow();
                }
            }
        }

        private void OnLevelEndReadyEvent(LevelEndReadyEvent data)
        {
            if (data.State == LevelEndReadyEventState.Start)
            {
                questUI.ExecuteHidden();
            }
        }

        private void OnGameStatusGameToMainMenuChanged()
        {
            questUI.ExecuteClose();
        }
        
        private void OnGameStatusNormalChanged(GameStatusChangedEvent data)
        {
            // Skipping MainMenu and LevelLoading leaves level entry to OnLevelStartReadyEvent, so
            // the UI is not shown before the start-ready wait ends.
            if (data.PrevStatus != GameStatus.MainMenu && data.PrevStatus != GameStatus.LevelLoading)
            {
                if (gameManager.EventManager.QuestManager.IsOnQuest)
                {
                    questUI.ExecuteShow();
                }
            }
        }

        private void OnGameStatusEventChanged(GameStatusChangedEvent data)
        {
            questUI.ExecuteHidden();
        }

        private void OnGameStatusPopupChanged(GameStatusChangedEvent data)
        {
            // Popup to Popup keeps the UI as it is; only entering Popup from another status hides
            // it.
            if (data.PrevStatus != GameStatus.Popup)
            {
                questUI.ExecuteHidden();
            }
        }
    }
}

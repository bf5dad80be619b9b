/*
 * Shows, hides and closes the HUD view model according to game status changes and level start and
 * end events. It also drives the tutorial focus, arrows and notice badges on the HUD view. The
 * view is captured from ViewCreatedEvent, so every handler that touches `_gameHUDUIView` depends
 * on that view having been created first. Status changes are routed through a switch to small
 * handlers, and any status not listed there leaves the HUD as it is.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using System;
using UnityEngine.EventSystems;
using GameDataEditor;
using UnityEngine.UI;

public class GameHUDUIService : GameHUDUIServiceBase
{
    [Inject("GameHUDUI")]
    public GameHUDUIViewModel gameHUDUI;

    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    private GameHUDUIView _gameHUDUIView;

    private bool _shouldShowGoldAnimation = false;

	public GameHUDUIService()
	{

	}
    
    public override void Setup()
    {
        base.Setup();

        // 뷰 객체 캐싱
        OnEvent<ViewCreatedEvent>()
            .Where(a => a.View is GameHUDUIView)
            .Subscribe(a =>
            {
                // Keeps the view reference that the notice and tutorial command handlers call
                // into.
                _gameHUDUIView = a.View as GameHUDUIView;
            }).DisposeWith(this);

        OnEvent<LevelStartReadyEvent>()
            .Subscribe(OnLevelStartReadyEventHandler)
            .DisposeWith(this);

        OnEvent<LevelEndReadyEvent>()
            .Subscribe(OnLevelEndReadyEventHandler)
            .DisposeWith(this);

        // The handler receives only the End state of conversations.
        OnEvent<ConversationEvent>()
            .Where(a => a.State == ConversationEventState.End)
            .Subscribe(OnConversationEventEndHandler)
            .DisposeWith(this);
    }

    public override void GameStatusChangedEventHandler(GameStatusChangedEvent data)
    {
        base.GameStatusChangedEventHandler(data);

        // Statuses other than the five cases below, such as MainMenu or LevelLoading, cause no HUD
        // change.
        switch (data.Status)
        {
            case GameStatus.GameToMainMenu:
                {
                    OnGameStatusGameToMainMenuChanged();
                }
                break;
            case GameStatus.Normal:
                {
                    OnGameStatusNormalChanged(data);
                }
                break;
            case GameStatus.Event:
                {
                    OnGameStatusEventChanged(data);
                }
                break;
            case GameStatus.MiniGame:
                {
                    OnGameStatusMinigameChanged(data);
                }
                break;
            case GameStatus.Popup:
                {
                    OnGameStatusPopupChanged(data);
                }
                break;
        }
    }

    private void OnConversationEventEndHandler(ConversationEvent conversationEvent)
    {
    }

    private void OnGameStatusGameToMainMenuChanged()
    {
        gameHUDUI.ExecuteClose();
    }

    private void OnGameStatusNormalChanged(GameStatusChangedEvent data)
    {
        // Returning to Normal from the main menu or from level loading is skipped, because
        // OnLevelStartReadyEventHandler shows the HUD once the level is ready.
        if (data.PrevStatus == GameStatus.MainMenu || data.PrevStatus == GameStatus.LevelLoading)
            return;

        gameHUDUI.ExecuteShow();
    }

    private void OnGameStatusEventChanged(GameStatusChangedEvent data)
    {
        gameHUDUI.ExecuteHidden();
    }

    private void OnGameStatusPopupChanged(GameStatusChangedEvent data)
    {
        gameHUDUI.ExecuteHidden();
    }

    private void OnGameStatusMinigameChanged(GameStatusChangedEvent data)
    {
        // A minigame only shows the virtual joystick, and the HUD's current visibility is
        // otherwise left alone.
        gameHUDUI.ExecuteShowVirtualJoystick();
    }

    private void OnLevelStartReadyEventHandler(LevelStartReadyEvent data)
    {
        // Only a non-Start state, meaning the level has finished starting, can show the HUD.
        if(data.State == LevelStartReadyEventState.Start)
            return;

        // If an event is already running when the level becomes ready, the HUD stays hidden until
        // the status changes back to Normal.
        if (gameManager.GameStatus == GameStatus.Event)
            return;

        gameHUDUI.ExecuteShow();
    }

    private void OnLevelEndReadyEventHandler(LevelEndReadyEvent data)
    {
        // The HUD is hidden as soon as a level begins ending; later states of the same event are
        // ignored.
        if(data.State != LevelEndReadyEventState.Start)
            return;

        gameHUDUI.ExecuteHidden();
    }

    public override void StatusUIUpdateNotificationCommandHandler(StatusUIUpdateNotificationCommand data)
    {
        // Only raises the notice flag, and nothing in this service clears it.
        _gameHUDUIView.SetShouldShowStatusUINotice(true);
    }

    public override void StoryReviewUIUpdateNotificationCommandHandler(StoryReviewUIUpdateNotificationCommand data)
    {
        _gameHUDUIView.SetShouldShowStoryReviewUINotice(true);
    }

    public override void SetupStatusUIBtnCommandHandler(SetupStatusUIBtnCommand data)
    {
        base.SetupStatusUIBtnCommandHandler(data);
        _gameHUDUIView.SetupStatusUIBtn();
    }

    public override void SetFocusingStatusUIBtnActiveCommandHandler(SetFocusingStatusUIBtnActiveCommand data)
    {
        if (data.Active)
        {
            // When active, the status button is brought into tutorial focus.
            _gameHUDUIView.FocusUIForTutorial(_gameHUDUIView.GetStatusUIBtn().transform);
        }
        else
        {
            // When inactive, focus returns to the HUD group and the button is moved back to the
            // first sibling position of its parent.
            _gameHUDUIView.UnfocusUIForTutorial(_gameHUDUIView.GetGroupGameHUD());
            _gameHUDUIView.GetStatusUIBtn().transform.SetAsFirstSibling();
        }

        // The tutorial arrow always follows the Active flag, in both branches.
        _gameHUDUIView.SetStatusUIBtnTutorialArrowActive(data.Active);
    }

    public override void SetFocusingBasketUIBtnActiveCommandHandler(SetFocusingBasketUIBtnActiveCommand data)
    {
        if (data.Active)
        {
            // The side buttons are switched to ignore layout before the basket button is made
            // interactable and focused. Deactivation reverses both steps in the opposite order.
            _gameHUDUIView.SetSideUIButtonIgnoreLayoutActive(true);
            _gameHUDUIView.GetBasketUIBtn().interactable = true;
            _gameHUDUIView.FocusUIForTutorial(_gameHUDUIView.GetBasketUIBtn().transform);
        }
        else
        {
            _gameHUDUIView.UnfocusUIForTutorial(_gameHUDUIView.GetGroupSideBtnTransform());
            _gameHUDUIView.SetSideUIButtonIgnoreLayoutActive(false);
        }

        _gameHUDUIView.SetBasketUIBtnTutorialArrowActive(data.Active);
    }

    public override void SetFocusingStoryReviewUIBtnActiveCommandHandler(SetFocusingStoryReviewUIBtnActiveCommand data)
    {
        if (data.Active)
        {
            // Follows the same sequence as the basket button, applied to the story-review button.
            _gameHUDUIView.SetSideUIButtonIgnoreLayoutActive(true);
            _gameHUDUIView.GetStoryReviewUIBtn().interactable = true;
            _gameHUDUIView.FocusUIForTutorial(_gameHUDUIView.GetStoryReviewUIBtn().transform);
        }
        else
        {
            _gameHUDUIView.UnfocusUIForTutorial(_gameHUDUIView.GetGroupSideBtnTransform());
            _gameHUDUIView.SetSideUIButtonIgnoreLayoutActive(false);
        }

        _gameHUDUIView.SetStoryReviewUIBtnTutorialArrowActive(data.Active);
    }
}

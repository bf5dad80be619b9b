/*
 * Controls two message panels on the game message view: queued game or system messages, and the
 * level message. Game status changes and level start and end events pause or resume them. Resuming
 * goes through the ShowGameMessage coroutine, which waits two seconds, then starts the queued
 * messages or unpauses the ones that were interrupted. The pause helpers stop that coroutine and
 * pause the view's Task objects. The view is captured from ViewCreatedEvent, so every handler
 * assumes it exists.
 */
using UnityEngine;
using System.Collections;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using System;
using Welravia.Util;
using System.Linq;

public class GameMessageUIService : GameMessageUIServiceBase {

    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    [Inject("GameMessageUI")]
    public GameMessageUIViewModel gameMessageUI;

    private GameMessageUIView _gameMessageUIView;

    private Coroutine _gameMessageCoroutine;
	
	public GameMessageUIService()
	{
	}

    public override void Setup()
    {
        base.Setup();

        OnEvent<ViewCreatedEvent>()
            .Where(a => a.View is GameMessageUIView)
            .Subscribe(a => { _gameMessageUIView = a.View as GameMessageUIView; })
            .DisposeWith(this);

        OnEvent<LevelStartReadyEvent>()
            .Subscribe(OnLevelStartReadyEvent)
            .DisposeWith(this);

        OnEvent<LevelEndReadyEvent>()
            .Subscribe(OnLevelEndReadyEvent)
            .DisposeWith(this);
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
                OnGameStatusEventChanged();
                break;
            case GameStatus.Popup:
                OnGameStatusPopupChanged(data);
                break;
        }
    }

    public override void EnqueueGameMessageCommandHandler(EnqueueGameMessageCommand data)
    {
        // Messages are only queued here; they are shown once ShowGameMessage next runs.
        _gameMessageUIView.EnqueueToWaitingGameMessage(data.MessageInfo);
    }

    public override void LevelMessageCommandHandler(LevelMessageCommand data)
    {
        // The view model is activated before the level message is shown, because the message can
        // arrive before the status turns Normal.
        if (!gameMessageUI.IsActive)
        {
            gameMessageUI.IsActive = true;
        }

        _gameMessageUIView.SetPnlLevelMessageUIActive(true);

        // One Task is created on first use and afterwards restarted with a new enumerator, so a
        // new level message replaces the one in progress.
        if (_gameMessageUIView.showLevelMessageTask == null)
        {
            _gameMessageUIView.showLevelMessageTask = new Task(_gameMessageUIView.ShowLevelMessage(data.Message), true);
        }
        else
        {
            _gameMessageUIView.showLevelMessageTask.Restart(_gameMessageUIView.ShowLevelMessage(data.Message));
        }
    }

    private void OnGameStatusGameToMainMenuChanged()
    {
        _gameMessageUIView.ResetAllMessage();
        gameMessageUI.ExecuteClose();
    }

    private void OnGameStatusNormalChanged(GameStatusChangedEvent data)
    {
        // Coming from the main menu or level loading is skipped, because OnLevelStartReadyEvent
        // starts the game message coroutine once the level is ready.
        if (data.PrevStatus == GameStatus.MainMenu || data.PrevStatus == GameStatus.LevelLoading)
            return;

        if (!gameMessageUI.IsActive)
        {
            gameMessageUI.IsActive = true;
        }

        // Game messages resume only after the two-second delay inside ShowGameMessage, while the
        // level message task is unpaused at once.
        _gameMessageCoroutine = StartCoroutine(ShowGameMessage());

        _gameMessageUIView.SetPnlLevelMessageUIActive(true);

        if (_gameMessageUIView.showLevelMessageTask != null)
        {
            _gameMessageUIView.showLevelMessageTask.Unpause();
        }
    }

    /// <summary>
    /// Entering an event stops the pending coroutine and hides and pauses both kinds of message.
    /// </summary>
    private void OnGameStatusEventChanged()
    {
        if (_gameMessageCoroutine != null)
        {
            StopCoroutine(_gameMessageCoroutine);
        }

        _gameMessageUIView.SetPnlGameMessageUIActive(false);

        if (_gameMessageUIView.showGameMessageTask != null)
        {
            _gameMessageUIView.showGameMessageTask.Pause();
        }

        // Every game message currently on screen has its task paused.
        for (int i = 0; i < _gameMessageUIView.showingGameMessageTaskDic.ToList().Count; i++)
        {
            _gameMessageUIView.showingGameMessageTaskDic.ToList()[i].Value.Pause();
        }

        PauseLevelMessage();
    }

    private void OnGameStatusPopupChanged(GameStatusChangedEvent data)
    {
        // Nothing is paused when the previous status was Event or Popup, because entering an event
        // has already paused everything and one popup over another adds nothing.
        if (data.PrevStatus == GameStatus.Event || data.PrevStatus == GameStatus.Popup)
            return;

        PauseSystemMessage();
        PauseLevelMessage();
    }

    private void OnLevelStartReadyEvent(LevelStartReadyEvent data)
    {
        if(data.State == LevelStartReadyEventState.Start)
        {
            // At level start the localized Name field of the level's location is shown as the
            // level message.
            LevelMessageCommandHandler(new LevelMessageCommand() 
            {
                Message = PixelCrushers.DialogueSystem.DialogueLua.GetLocalizedLocationField(data.LevelScene.Name, "Name").AsString
            });
        }
        else
        {
            // Any non-Start state, meaning the level is ready, begins the delayed display of game
            // messages.
            _gameMessageCoroutine = StartCoroutine(ShowGameMessage());
        }
    }

    private void OnLevelEndReadyEvent(LevelEndReadyEvent data)
    {
        if(data.State == LevelEndReadyEventState.Start)
        {
            PauseSystemMessage();
            // When a level begins ending, game messages are paused and the level message is reset
            // rather than paused.
            _gameMessageUIView.ResetLevelMessage();
        }
    }

    private IEnumerator ShowGameMessage()
    {
        // The two-second delay gives the level message room before game messages appear. If
        // StopCoroutine runs during this wait, nothing below executes.
        yield return new WaitForSeconds(2f);

        _gameMessageUIView.SetPnlGameMessageUIActive(true);

        // With messages waiting, the game message task is started or restarted. With none waiting,
        // a task paused earlier is simply resumed.
        if (_gameMessageUIView.waitingGameMessageQueue.Count > 0)
        {
            if (_gameMessageUIView.showGameMessageTask == null)
            {
                _gameMessageUIView.showGameMessageTask = new Task(_gameMessageUIView.ShowGameMessage(), true);
            }
            else
            {
                _gameMessageUIView.showGameMessageTask.Restart(_gameMessageUIView.ShowGameMessage());
            }
        }
        else
        {
            if (_gameMessageUIView.showGameMessageTask != null)
            {
                _gameMessageUIView.showGameMessageTask.Unpause();
            }
        }

        // Every message already on screen is resumed in either case.
        var ie = _gameMessageUIView.showingGameMessageTaskDic.GetEnumerator();
        while (ie.MoveNext())
        {
            ie.Current.Value.Unpause();
        }
    }

    private void PauseSystemMessage()
    {
        if (_gameMessageCoroutine != null)
        {
            StopCoroutine(_gameMessageCoroutine);
        }

        _gameMessageUIView.SetPnlGameMessageUIActive(false);

        if (_gameMessageUIView.showGameMessageTask != null)
        {
            _gameMessageUIView.showGameMessageTask.Pause();
        }

        // Every on-screen message task is paused, which mirrors the resume loop in
        // ShowGameMessage.
        var ie = _gameMessageUIView.showingGameMessageTaskDic.GetEnumerator();
        while (ie.MoveNext())
        {
            ie.Current.Value.Pause();
        }
    }

    private void PauseLevelMessage()
    {
        // Hides and pauses the level message but keeps its task, so OnGameStatusNormalChanged can
        // resume it.
        _gameMessageUIView.SetPnlLevelMessageUIActive(false);

        if (_gameMessageUIView.showLevelMessageTask != null)
        {
            _gameMessageUIView.showLevelMessageTask.Pause();
        }
    }
}

/*
 * Keeps the current game status on the GameManager view model, using a stack of earlier statuses
 * so a change can be pushed and later popped back. After a real change it publishes a
 * GameStatusChangedEvent, reusing one cached event object for every publish. It also arms an
 * ending flag on ShowEndingCommand. When the last entry of the current quest conversation ends, it
 * starts the ending scene transition one frame later.
 */
using UnityEngine;
using System.Collections;
using uFrame.IOC;
using uFrame.MVVM;
using GameDataEditor;
using uFrame.MVVM.Services;
using UniRx;
using System;
using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using System.Linq;

public class GameManagerService : GameManagerServiceBase
{
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;

    /// <summary>
    /// Set by ShowEndingCommand and cleared when the ending coroutine runs.
    /// </summary>
    private bool _shouldShowEndingAfterQuest;

    private bool _didShowRateAppUI;

    private Stack<GameStatus> _gameStatusStack = new Stack<GameStatus>();

    /// <summary>
    /// A single instance is reused for every publish, so each publish overwrites the fields seen by
    /// earlier receivers.
    /// </summary>
    private GameStatusChangedEvent _cacheGameStatusChangedEvent = new GameStatusChangedEvent();

	public GameManagerService()
	{
	}

    public override void Setup()
    {
        base.Setup();

        OnEvent<ShowEndingCommand>()
            .Subscribe(_ =>
            {
                // Only arms the flag. The ending waits for the current quest conversation to end.
                _shouldShowEndingAfterQuest = true;
            })
            .DisposeWith(this);

        OnEvent<ConversationEvent>()
            .Where(a => a.State == ConversationEventState.End && a.EventType == OZEventType.Quest && gameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry() && _shouldShowEndingAfterQuest)
            .Subscribe(_ =>
            {
                // All four conditions must hold: the conversation has ended, it is a quest
                // conversation, the current quest info is on its last entry, and the flag is
                // armed.
                StartCoroutine(ShowEnding());
            }).DisposeWith(this);
    }

    private IEnumerator ShowEnding()
    {
        yield return null;  // 다음 프레임부터 엔딩 연출 시작
        _shouldShowEndingAfterQuest = false;
        // The ending count on the GDE SaveData record is increased before the scene transition is
        // published.
        AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).endingCount++;
        Publish(new SceneTransitionCommand()
        {
            UnloadSceneName = FindObjectOfType<LevelScene>().levelName,
            LoadSceneName = "EndingScene",
            LoadingType = LoadingType.BlackScreen,
            IsFadeOut = true,
            SceneSettings = new EndingSceneSettings() { endingTitle = gameManager.EventManager.LastEventInfo.QuestInfo.MainName }
        });
	}

    public override void GameStatusChangeCommandHandler(GameStatusChangeCommand data)
    {
        base.GameStatusChangeCommandHandler(data);

        // Moving from GameToMainMenu to MainMenu discards the status history, so the main menu
        // starts with an empty stack.
        if (gameManager.GameStatus == GameStatus.GameToMainMenu && data.NextStatus == GameStatus.MainMenu)
        {
            _gameStatusStack.Clear();
        }

        gameManager.PrevGameStatus = gameManager.GameStatus;
        gameManager.GameStatus = data.NextStatus;
        // The old status is pushed even when it equals the new one, so a later pop may restore the
        // same status and publish nothing.
        _gameStatusStack.Push(gameManager.PrevGameStatus);

        if (gameManager.PrevGameStatus == gameManager.GameStatus)
            return;

        _cacheGameStatusChangedEvent.PrevStatus = gameManager.PrevGameStatus;
        _cacheGameStatusChangedEvent.Status = gameManager.GameStatus;
        _cacheGameStatusChangedEvent.PrevEventType = OZEventType.None;
        _cacheGameStatusChangedEvent.EventType = data.NextEventType;
        _cacheGameStatusChangedEvent.PrevPopupType = OZPopupType.None;
        _cacheGameStatusChangedEvent.PopupType = data.NextPopupType;
        // Pushes carry only the next event and popup types; the previous ones are reset to None.
        _cacheGameStatusChangedEvent.ChangeType = GameStatusChangeType.Push;

        Publish(_cacheGameStatusChangedEvent);
    }
    
    public override void GameStatusChangeToPrevStatusCommandHandler(GameStatusChangeToPrevStatusCommand data)
    {
        base.GameStatusChangeToPrevStatusCommandHandler(data);

        var prevStatus = gameManager.GameStatus;
        // Throws on an empty stack; when this pop took the last entry, the previous status falls
        // back to the restored one.
        gameManager.GameStatus = _gameStatusStack.Pop();
        gameManager.PrevGameStatus = _gameStatusStack.Count > 0 ? _gameStatusStack.Peek() : gameManager.GameStatus;

        // 팝업에서 메인메뉴 리턴하려는(GameToMainMenu) 경우와 이벤트에서 팝업으로 진입했다가 이벤트로 돌아가려는 경우를 예외처리 함.
        if (prevStatus == GameStatus.Event && gameManager.GameStatus == GameStatus.Popup
            || prevStatus == GameStatus.GameToMainMenu && gameManager.GameStatus == GameStatus.Popup)
        {
            gameManager.GameStatus = prevStatus;
            return;
        }

        if (prevStatus == gameManager.GameStatus)
            return;

        _cacheGameStatusChangedEvent.PrevStatus = prevStatus;
        _cacheGameStatusChangedEvent.Status = gameManager.GameStatus;
        _cacheGameStatusChangedEvent.PrevEventType = data.PrevEventType;
        _cacheGameStatusChangedEvent.EventType = OZEventType.None;
        _cacheGameStatusChangedEvent.PrevPopupType = data.PrevPopupType;
        _cacheGameStatusChangedEvent.PopupType = OZPopupType.None;
        // Pops mirror pushes: the previous event and popup types come from the command, and the
        // new ones are None.
        _cacheGameStatusChangedEvent.ChangeType = GameStatusChangeType.Pop;
        
        Publish(_cacheGameStatusChangedEvent);
    }
}

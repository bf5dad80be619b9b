/*
 * Shows queued game messages in up to three reusable pieces and runs a separate fade-in, hold,
 * fade-out level message. Callers enqueue messages, each paired with a task wrapping
 * WriteGameMessage. ShowGameMessage orders the waiting ones by type into the showing queue and
 * starts at most one task per frame while fewer than three pieces are in use. Each task fills a
 * free piece, holds, fades it out and frees it again. Deactivation or a data reset stops all tasks
 * and clears every queue.
 */
using GameDataEditor;
using Welravia.Util;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.Assertions;

public class GameMessageUIView : GameMessageUIViewBase {
    /// <summary>
    /// Number of message pieces taken from the GameMessageUI children; also the limit on messages
    /// shown at once.
    /// </summary>
    private const int MAX_GAME_MESSAGE_SIZE =3;
    /// <summary>
    /// TextMeshPro rich-text color tags; each prefix pairs with GAME_MESSAGE_COLOR_SUFFIX.
    /// </summary>
    public const string GAME_MESSAGE_COLOR_GALLERY_PREFIX ="<color=orange>";
    public const string GAME_MESSAGE_COLOR_CHRACTER_STATUS_PREFIX ="<color=#6BB5DA>";
    public const string GAME_MESSAGE_COLOR_FRIEND_PREFIX = "<color=#4FE17B>";
    public const string GAME_MESSAGE_COLOR_WORLD_PREFIX ="<color=#CF8EF8>";
    public const string GAME_MESSAGE_COLOR_SUFFIX ="</color>";
    private Transform _trGameMessageUI;
    [Inject("GameManager")]
    public GameManagerViewModel gameManager;
    private Transform _trLevelMessageUI;
    private TextMeshProUGUI _textLevelMessage;
    /// <summary>
    /// Number of pieces WriteGameMessage currently holds; raised when a task starts and lowered
    /// after its fade-out.
    /// </summary>
    private float _currentShowingGameMessageCnt =0;

    private CanvasGroup _cgLevelMessageContainer;
    private Coroutine _gameMessageFadeOutCoroutine;

    public Task showGameMessageTask;
    public Task showLevelMessageTask;

    [HideInInspector]
    public List<GameObject> messageGameObjectList = new List<GameObject>();

    private float gameMessageDurationTime = 2.5f;
    private float levelMessageDurationTime =1.5f;
    private float _levelMessageCanvasFadeInDurationTime =1f;
    private float _levelMessageCanvasFadeOutDurationTime=1f;
    private float _gameMessageCanvasFadeOutDurationTime = 1f;

    /// <summary>
    /// Tasks that have started, keyed by message; each WriteGameMessage run removes its own entry
    /// at the end.
    /// </summary>
    public Dictionary<GameMessageInfo, Task> showingGameMessageTaskDic = new Dictionary<GameMessageInfo, Task>();
    public Queue<KeyValuePair<GameMessageInfo, Task>> waitingGameMessageQueue = new Queue<KeyValuePair<GameMessageInfo, Task>>();
    public Queue<KeyValuePair<GameMessageInfo, Task>> showingGameMessageQueue = new Queue<KeyValuePair<GameMessageInfo, Task>>();

    protected override void Awake() {
        base.Awake();
        _trGameMessageUI = uiContainer.transform.Find("GameMessageUI");
        _trLevelMessageUI = uiContainer.transform.Find("LevelMessageUI");
        // GetChild needs at least MAX_GAME_MESSAGE_SIZE children under GameMessageUI.
        for(int i = 0; i < MAX_GAME_MESSAGE_SIZE; i++) {
            messageGameObjectList.Add(_trGameMessageUI.transform.GetChild(i).gameObject);
        }
        _cgLevelMessageContainer = _trLevelMessageUI.transform.Find("LevelMessageContainer").GetComponent<CanvasGroup>();
        _textLevelMessage = _cgLevelMessageContainer.transform.Find("TextLevelMessage").GetComponent<TextMeshProUGUI>();
    }
    protected override IEnumerator Start() {
        // Waits for the base Start before styling the level text.
        yield return StartCoroutine(base.Start());
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textLevelMessage, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Level_Message);
    }

    public override void GameMessagePieceCollectionAdded(ViewBase view) {
        GameMessagePieceView m_view = view as GameMessagePieceView;
        // Each added piece fills its view model's text and canvas group references, which
        // WriteGameMessage needs.
        m_view.Initialize();
    }

    public override void IsActiveChanged(bool active) {
        base.IsActiveChanged(active);
        // Stop active changed event on binding step.
        if(!GameMessageUI.IsUFrameBindingFinished) return;

        if(active) {
        } else {
            // Hiding the UI stops and clears all messages so none resume later.
            ResetAllMessage();
        }
        if(uiContainer != null) uiContainer.SetActive(active);
    }

    /// <summary>
    /// Fades in at Time.deltaTime / 1 per frame, so about one second. The hold loop waits whole
    /// seconds: with 1.5 the counter goes 0, 1, 2, so about two seconds pass before the fade-out.
    /// </summary>
    public IEnumerator ShowLevelMessage(string message) {
        float elepsedTime =0f;
        _cgLevelMessageContainer.alpha = 0f;
        _textLevelMessage.text = message;

        while(_cgLevelMessageContainer.alpha < 1) {
            _cgLevelMessageContainer.alpha += Time.deltaTime / _levelMessageCanvasFadeInDurationTime;
            yield return null;
        }

        while(elepsedTime <= levelMessageDurationTime) {
            yield return new WaitForSeconds(1);
            elepsedTime++;
        }

        while(_cgLevelMessageContainer.alpha > 0) {
            _cgLevelMessageContainer.alpha -= Time.deltaTime / _levelMessageCanvasFadeOutDurationTime;
            yield return null;
        }
    }

    /// <summary>
    /// Keeps running while the game status is Normal and messages are queued or showing, and stops
    /// its own task on exit. It starts at most one message per frame, so a burst of messages
    /// appears one frame apart.
    /// </summary>
    public IEnumerator ShowGameMessage() {
        EnqueueWaitingGameMsgQueueToShowingSysMsgQueue();

        while(gameManager.GameStatus == GameStatus.Normal && (showingGameMessageQueue.Count > 0 || _currentShowingGameMessageCnt > 0)) {
            if(showingGameMessageQueue.Count > 0 && _currentShowingGameMessageCnt < MAX_GAME_MESSAGE_SIZE) {
                KeyValuePair<GameMessageInfo, Task> gameMessage = showingGameMessageQueue.Peek();
                gameMessage.Value.Start();
                // Dictionary.Add throws if the same GameMessageInfo is already showing.
                showingGameMessageTaskDic.Add(showingGameMessageQueue.Peek().Key, showingGameMessageQueue.Peek().Value);
                showingGameMessageQueue.Dequeue();
            }
            yield return null;
        }

        showGameMessageTask.Stop();
    }

    /// <summary>
    /// The count is raised before a piece is taken. The hold of 2.5 runs the one-second wait three
    /// times (0, 1, 2), about three seconds, then the alpha falls over about one second before the
    /// piece is freed.
    /// </summary>
    public IEnumerator WriteGameMessage(GameMessageInfo data) {
        float elepsedTime = 0f;
        _currentShowingGameMessageCnt++;

        GameMessagePieceViewModel messagePiece = GetEmptyMessagePiece();

        messagePiece.TextMessage.text = data.Message;
        messagePiece.MessageCanvasGroup.alpha = 1f;

        while(elepsedTime <= gameMessageDurationTime ) {
            yield return new WaitForSeconds(1);
            elepsedTime++;
        }

        while(messagePiece.MessageCanvasGroup.alpha>0) {
            messagePiece.MessageCanvasGroup.alpha -= Time.deltaTime/ _gameMessageCanvasFadeOutDurationTime;
            yield return null;
        }

        messagePiece.IsActive = false;
        _currentShowingGameMessageCnt--;
        showingGameMessageTaskDic.Remove(data);
    }

    public void EnqueueToWaitingGameMessage(GameMessageInfo data) {
        // The task wraps this message's WriteGameMessage enumerator; ShowGameMessage starts it
        // later.
        waitingGameMessageQueue.Enqueue(new KeyValuePair<GameMessageInfo, Task>(data,
             new Task(WriteGameMessage(data), false)));
    }

    public void ResetAllMessage() {
        ResetGameMessage();
        ResetLevelMessage();
    }

    public void ResetLevelMessage() {
        _trLevelMessageUI.gameObject.SetActive(false);
        _cgLevelMessageContainer.alpha = 0f;
        if(showLevelMessageTask !=null) showLevelMessageTask.Stop();
        _textLevelMessage.text = string.Empty;
    }

    /// <summary>
    /// Orders the waiting messages, then moves all of them to the showing queue, leaving the
    /// waiting queue empty.
    /// </summary>
    private void EnqueueWaitingGameMsgQueueToShowingSysMsgQueue() {
        CreateWaitingGameMessageQueue();

        while(waitingGameMessageQueue.Count >0) {
            showingGameMessageQueue.Enqueue(waitingGameMessageQueue.Dequeue());
        }
    }

    /// <summary>
    /// Rebuilds the queue as Friend, then Status, then WorldGroup messages, keeping arrival order
    /// within each type; messages of any other type are not carried over.
    /// </summary>
    private void CreateWaitingGameMessageQueue() {
        List<KeyValuePair<GameMessageInfo, Task>> tmpWaitingGameMsgQueue = new List<KeyValuePair<GameMessageInfo,
            Task>>(this.waitingGameMessageQueue);

        List<KeyValuePair<GameMessageInfo, Task>>newWaitingGameMessageQueue = new List<KeyValuePair<GameMessageInfo,
            Task>>();

        newWaitingGameMessageQueue.AddRange(tmpWaitingGameMsgQueue.FindAll(data => data.Key.MessageType
            == GameMessageType.Friend));
        newWaitingGameMessageQueue.AddRange(tmpWaitingGameMsgQueue.FindAll(data => data.Key.MessageType
            == GameMessageType.Status));
        newWaitingGameMessageQueue.AddRange(tmpWaitingGameMsgQueue.FindAll(data => data.Key.MessageType
            == GameMessageType.WorldGroup));

        this.waitingGameMessageQueue = new Queue<KeyValuePair<GameMessageInfo, Task>>(newWaitingGameMessageQueue);
    }

    private GameMessagePieceViewModel GetEmptyMessagePiece() {
        //Get empty piece and refresh.
        GameMessagePieceViewModel gameMessagePiece = GameMessageUI.GameMessagePieceCollection.FirstOrDefault(a=>a.IsActive==false);
        if(gameMessagePiece == null) {
        }
        gameMessagePiece.IsActive = true;

        return gameMessagePiece;
    }

    private void ResetGameMessagePiece() {
        for(int i = 0; i < GameMessageUI.GameMessagePieceCollection.Count; i++) {
            GameMessageUI.GameMessagePieceCollection[i].ExecuteResetGameMessagePiece();
        }
    }

    protected override void OnResetAllDataReadyEventHandler() {
        base.OnResetAllDataReadyEventHandler();
        ResetAllMessage();
    }

    /// <summary>
    /// Stops the scheduler and every started task before clearing the queues and the count, so no
    /// running task works with cleared state.
    /// </summary>
    private void ResetGameMessage() {
        ResetGameMessagePiece();
        if(showGameMessageTask != null) showGameMessageTask.Stop();
        foreach(Task messageTask in showingGameMessageTaskDic.Values) {
            if(messageTask != null) messageTask.Stop();
        }
        if(_gameMessageFadeOutCoroutine != null) StopCoroutine(_gameMessageFadeOutCoroutine);
        _gameMessageFadeOutCoroutine = null;
        _currentShowingGameMessageCnt = 0;
        waitingGameMessageQueue.Clear();
        showingGameMessageQueue.Clear();
        showingGameMessageTaskDic.Clear();
    }

    public void SetPnlLevelMessageUIActive(bool active) {
        _trLevelMessageUI.gameObject.SetActive(active);
    }

    public void SetPnlGameMessageUIActive(bool active) {
        _trGameMessageUI.gameObject.SetActive(active);
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UniRx.Diagnostics;
using UnityEngine.UI;
using DG.Tweening;
using System.Text;
using TMPro;
using uFrame.Kernel;
using GameDataEditor;

/// <summary>
/// Shows fading minigame messages plus a countdown timer and goal counter; both timer and goal end
/// through EndMinigameTimer, which hides the timer panel and clears the counts.
/// </summary>
public class MinigameUIView : MinigameUIViewBase
{
    // 배경 이미지가 최대로 가질 수 있는 알파값 (0 ~ 1)
    private const float _backAlphaMax = 100.0f / 255.0f;

    /// <summary>
    /// 배경 페이드 인 / 아웃 시간
    /// </summary>
    private const float _fadeDuration = 1.0f;

    /// <summary>
    /// 미니게임 시간 기본값
    /// </summary>
    private const float _defaultDuration = 1.0f;

    private Image _uiBack;                // 배경 이미지
    private TextMeshProUGUI _uiText;        // 메시지 텍스트

    private Coroutine _runninigCoroutine;   // 진행중인 Sequence 코루틴
    private Coroutine _fadeCoroutine;       // 진행중인 Fade 코루틴

    #region 미니게임 목표 및 시간 관련
    
    /// <summary>
    /// 미니게임 타이머 UI 패널
    /// </summary>
    private GameObject _timerPanel;
    /// <summary>
    /// 미니게임 타이머 텍스트
    /// </summary>
    private TextMeshProUGUI _timerText;
    /// <summary>
    /// 미니게임 카운트 텍스트
    /// </summary>
    private TextMeshProUGUI _goalText;
    private TextMeshProUGUI _narrationText;

    /// <summary>
    /// 미니게임 카테고리
    /// </summary>
    private MinigameCategory _minigameCategory;
    /// <summary>
    /// 저장된 미니게임 시간 (타임 어택 미니게임 달성 시 사용)
    /// </summary>
    private float _time;
    /// <summary>
    /// 남은 미니게임 시간
    /// </summary>
    private float _remainTime;
    /// <summary>
    /// 미니게임 시간을 갱신하는 코루틴
    /// </summary>
    private Coroutine _timerUpdateCoroutine;

    /// <summary>
    /// 클리어하기 위해 달성해야하는 카운트
    /// 1001, 800, 500 등..
    /// </summary>
    private int _goalMaxCount;
    /// <summary>
    /// 현재 카운트
    /// </summary>
    private int _goalCount;

    private StringBuilder _sb;
    #endregion

    protected override void Awake()
    {
        base.Awake();

        _uiBack = transform.FindChild("Panel").GetComponent<Image>();
        _uiText = _uiBack.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>();
        // Both start fully transparent, so the first Fade(true) lerps alpha up from 0.
        _uiBack.color = new Color(0, 0, 0, 0);
        _uiText.color = new Color(1, 1, 1, 0);

        _timerPanel = transform.FindChild("TimerPanel").gameObject;
        _timerText = transform.FindChild("TimerPanel/Time").GetComponent<TextMeshProUGUI>();
        _goalText = transform.FindChild("TimerPanel/Objective").GetComponent<TextMeshProUGUI>();
        _narrationText = transform.FindChild("Panel/TextBoundary/Text").GetComponent<TextMeshProUGUI>();
        // Timer and goal text stay empty until a timer or goal command arrives.
        _timerText.text = null;
        _goalText.text = null;
        _sb = new StringBuilder();

        _uiBack.gameObject.SetActive(false);
        _timerPanel.SetActive(false);
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        this.OnEvent<MinigameMessageCommand>().Subscribe((a) =>
        {
            ShowMessage(a.message,_defaultDuration);
        }).DisposeWith(this);

        // 미니게임 타이머 설정
        this.OnEvent<SetMinigameTimerCommand>().Subscribe(a =>
        {
            this.StartMinigameTimer(a);
        }).DisposeWith(this);

        // 미니게임 목표 설정
        this.OnEvent<SetMinigameGoalCommand>().Subscribe(a =>
        {
            SetMinigameGoalHandler(a);
        }).DisposeWith(this);

        // 미니게임 타임 업
        this.OnEvent<MinigameTimeupEvent>().Subscribe(_ =>
        {
            EndMinigameTimer();
        }).DisposeWith(this);

        // 언어 변경 이벤트
        this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }

    protected override void Initialize()
    {
        base.Initialize();
        LocalizeUI();
    }

    /// <summary>
    /// 로컬라이징
    /// </summary>
    private void LocalizeUI()
    {
        ResourceManager.Instance.SetTextStyleFromLocalization(_narrationText, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Minigame_Narration);
    }

    /// <summary>
    /// 미니게임 UI 표시 여부 토글
    /// </summary>
    /// <param name="active"></param>
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);
        // Container changes are skipped until uFrame binding finishes.
        if (!MinigameUI.IsUFrameBindingFinished) return;

        if (uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }

    #region Mini-Message

    public void ShowMessage(string messageId,float duration)
    {
        var dt = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_MinigameMessageData>(messageId);
        if (dt == null) return;

        // Both running coroutines are stopped together so an old fade cannot keep writing alpha
        // over a new message; the new sequence fades from whatever alpha is current.
        if (_runninigCoroutine != null && _fadeCoroutine != null)
        {
            StopCoroutine(_runninigCoroutine);
            StopCoroutine(_fadeCoroutine);
            _runninigCoroutine = null;
        }

        _runninigCoroutine = StartCoroutine(ShowMessageSequence(dt.message, duration));
    }

    /// <summary>
    /// 텍스트 UI를 표시하고, 일정 시간이 지나면 배경을 비활성화합니다.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="duration"></param>
    /// <returns></returns>
    private IEnumerator ShowMessageSequence(string message, float duration)
    {
        string localizedMessage = ResourceManager.Instance.GetLocalizedText(message);
        Debug.Log(message + " : " + localizedMessage);

        _uiBack.gameObject.SetActive(true);
        _uiText.text = localizedMessage;

        // Waiting on the started coroutine keeps fade in, hold and fade out strictly in order;
        // _fadeCoroutine is stored so ShowMessage can stop it.
        yield return _fadeCoroutine = StartCoroutine(Fade(true, _fadeDuration));

        yield return new WaitForSeconds(duration);

        yield return _fadeCoroutine = StartCoroutine(Fade(false, _fadeDuration));

        // The background is hidden only after the fade out ends, so a message interrupted by a
        // newer one leaves it active for the new sequence.
        _uiBack.gameObject.SetActive(false);

        _runninigCoroutine = null;
    }

    /// <summary>
    /// 입력값에 따라서 페이드 인 / 아웃 처리합니다.
    /// </summary>
    /// <param name="fadeIn"></param>
    /// <returns></returns>
    private IEnumerator Fade(bool fadeIn, float duration)
    {
        // Fades start from the current alpha, not from 0 or max, so a fade that interrupts another
        // carries on without a jump.
        Color color = _uiBack.color;

        float from_back = color.a;
        float to_back = fadeIn ? _backAlphaMax : 0;

        float from_text = _uiText.color.a;
        float to_text = fadeIn ? 1 : 0;

        float elapsedTime = 0.0f;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            // step can pass 1 on the last frame; Mathf.Lerp clamps it, so alpha lands exactly on
            // the target.
            float step = elapsedTime / duration;

            Color backColor = _uiBack.color;
            Color textColor = _uiText.color;

            backColor.a = Mathf.Lerp(from_back, to_back, step);
            textColor.a = Mathf.Lerp(from_text, to_text, step);

            _uiBack.color = backColor;
            _uiText.color = textColor;

            yield return null;
        }
    }

    #endregion

    #region Mini-Game-Timer : 미니게임 시간 관련 처리

    /// <summary>
    /// 미니게임에 필요한 값들을 설정하고 미니게임 타이머를 가동합니다.
    /// </summary>
    /// <param name="cmd"></param>
    public void StartMinigameTimer(SetMinigameTimerCommand cmd)
    {
        _minigameCategory = cmd.category;
        _time = cmd.time;
        // _time keeps the starting value while only _remainTime counts down.
        _remainTime = cmd.time;     // 남은 시간에 저장된 시간만큼 카운트 다운

        // A new timer command replaces a running countdown instead of running two at once.
        if (_timerUpdateCoroutine != null)
        {
            StopCoroutine(_timerUpdateCoroutine);
        }

        _timerUpdateCoroutine = StartCoroutine(UpdateMinigameTimer());
        _timerPanel.SetActive(true);
    }

    /// <summary>
    /// 남은 시간이 0보다 큰 경우 매 초마다 남은 시간을 차감하고 갱신합니다.
    /// 시간이 경과한 경우 이벤트를 발행하고, 종료합니다.
    /// </summary>
    /// <returns></returns>
    public IEnumerator UpdateMinigameTimer()
    {
        const float UPDATE_PERIOD = 1.0f;

        // The countdown drops in whole 1 second steps, showing the value before each wait. A time
        // of 3 shows 2, 1, 0, then time-up is published about 3 seconds after start. A time of 0
        // or less publishes time-up at once.
        while (_remainTime > 0)
        {
            _remainTime -= UPDATE_PERIOD;
            _timerText.text = _sb.Clear().Append(_remainTime).ToString();
            yield return new WaitForSeconds(UPDATE_PERIOD);
        }

        // The timer clears itself afterwards through EndMinigameTimer, and the MinigameTimeupEvent
        // subscription also calls EndMinigameTimer, so clearing must stay harmless when run twice.
        Publish(new MinigameTimeupEvent());     // 타임 업 이벤트 발행
        EndMinigameTimer();
    }

    /// <summary>
    /// 미니게임 목표 관련 요청을 처리합니다.
    /// </summary>
    public void SetMinigameGoalHandler(SetMinigameGoalCommand cmd)
    {
        switch (cmd.controlCommand)
        {
            case MinigameGoalCommand.SetMaxCount:
                SetGoalMaxCount(cmd.value);
                break;
            case MinigameGoalCommand.CountUp:
                GoalCountUp(cmd.value);
                break;
        }
    }

    /// <summary>
    /// 목표 달성 카운트를 설정합니다.
    /// 별개로 목표 달성 텍스트도 초기화합니다.
    /// </summary>
    /// <param name="maxCount">목표 카운트</param>
    public void SetGoalMaxCount(int maxCount)
    {
        _goalMaxCount = maxCount;
        _goalCount = 0;

        // Setting a max count always restarts progress at 0, for example "0 / 800".
        _goalText.text =_sb.Clear().Append(_goalCount).Append(" / ").Append(_goalMaxCount).ToString();
    }

    /// <summary>
    /// 목표 달성 카운트를 증가시킵니다.
    /// 별개로 목표 달성 수를 갱신하고, 목표치보다 달성 수가 큰 경우 이벤트를 발행하고 종료합니다. 
    /// </summary>
    /// <param name="count"></param>
    public void GoalCountUp(int count = 1)
    {
        _goalCount += count;

        _goalText.text = _sb.Clear().Append(_goalCount).Append(" / ").Append(_goalMaxCount).ToString();

        // Only a positive max counts as a goal, so a count after time-up or success is no success.
        // Success also ends the timer and resets both counts to 0.
        if (_goalMaxCount > 0 && _goalCount >= _goalMaxCount)
        {
            GoalSuccess();
        }
    }

    /// <summary>
    /// 미니 게임 성공 이벤트를 발행하고 미니게임을 종료합니다.
    /// </summary>
    public void GoalSuccess()
    {
        Publish(new MinigameSuccessEvent());
        EndMinigameTimer();
    }

    /// <summary>
    /// 미니 게임 타이머 UI를 초기화 합니다.
    /// 미니게임 종료 시간이 도달하거나 양의 값으로 설정된 카운트 목표를 달성한 경우 종료됩니다.
    /// </summary>
    public void EndMinigameTimer()
    {
        if (_timerUpdateCoroutine != null)
        {
            // _timerUpdateCoroutine is not cleared here, so a later stop call may target a
            // coroutine that has already finished.
            StopCoroutine(_timerUpdateCoroutine);
        }

        _minigameCategory = MinigameCategory.None;
        _remainTime = 0.0f;

        _timerText.text = null;
        _goalText.text = null;

        _goalMaxCount = 0;
        _goalCount = 0;

        _timerPanel.SetActive(false);
    }

    #endregion

    private void CheckMinigameAchievement()
    {

    }
}

/*
 * Base view for isometric objects that fits them into a life cycle and an event flow. Awake looks
 * up the TriggerBox and TriggerIcon children. Start waits for the base Start coroutine and then
 * calls Initialize, which subscribes to events once and then names and sets up the object.
 * isObjectInUse follows OnEnable and OnDisable, and every event subscription filters on it, so
 * disabled objects ignore game status, reset and level events. A LevelEndReadyEvent in the End
 * state calls ResetObject, and the other virtual hooks are left empty for subclasses.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

[RequireComponent(typeof(IsoObject))]
public class BaseObjectView : BaseObjectViewBase, IObjectPoolingAble
{
    /// <summary>
    /// World-space gap BaseItemView leaves between the sprite's top edge and the trigger icon.
    /// </summary>
    protected const float TRIGGER_ICON_OFFSET = 0.15f;
    protected const float TRIGGER_BOX_SIZE_OFFSET_X_DAMPING_PERCENT = 1f;
    protected const float TRIGGER_BOX_SIZE_OFFSET_Y_DAMPING_PERCENT = 0.6f;
    protected const float TRIGGER_BOX_SIZE_X_MIN = 2f;
    protected const float TRIGGER_BOX_SIZE_Y_MIN = 1.2f;

    protected Transform _trTriggerBox;
    protected Transform _trTriggerIcon;

    protected bool _didFirstInitialization = false;
    protected bool _isInitialized = false;
    /// <summary>
    /// Mirrors the enabled state: set in OnEnable and cleared in OnDisable, then checked by every
    /// event filter.
    /// </summary>
    protected bool _isObjectPoolObj = false;

    [HideInInspector]
    public bool isObjectInUse;

    #region Monobehaviour
    protected override void OnEnable()
    {
        base.OnEnable();
        isObjectInUse = true;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        isObjectInUse = false;
    }

    public virtual void Awake()
    {
        GetTriggerBoxComponent();
    }

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
        Initialize();
    }
    #endregion

    #region Overrides
    public override void AfterBind()
    {
        base.AfterBind();
        // Marks binding complete; NameChanged and the status handlers in subclasses ignore changes
        // until this flag is set.
        BaseObject.IsUFrameBindingFinished = true;
    }
    public override void NameChanged(string value)
    {
        base.NameChanged(value);
        if (!BaseObject.IsUFrameBindingFinished) return;
        // After binding, the view model's Name is copied onto the GameObject, keeping both names
        // the same.
        gameObject.name = value;
    }

    public override void SetupObjectExecuted(SetupObjectCommand command)
    {
    }
    #endregion

    #region Public
    public virtual void Initialize()
    {
        // Event subscription has its own flag so it happens at most once per instance, even if
        // _isInitialized is later cleared to run setup again.
        if (!_didFirstInitialization)
        {
            SubscribeEvent();
            _didFirstInitialization = true;
        }

        if (!_isInitialized)
        {
            // Strips the suffix Unity appends to instantiated copies, e.g. "Chest(Clone)" becomes
            // "Chest", and sets Name before the setup command runs.
            BaseObject.Name = gameObject.name.Replace("(Clone)", string.Empty);

            ExecuteSetupObject(gameObject);

            SetupOverrideActorName();

            SetupViewComponent();

            _isInitialized = true;
        }
    }

    public virtual IEnumerator FadeIn()
    {
        yield break;
    }

    public virtual IEnumerator FadeOut(bool isActiveAfterFadeOut = false)
    {
        yield break;
    }

    public virtual void SetVisible(bool visible)
    {

    }
    #endregion

    #region Protected
    protected virtual void GetTriggerBoxComponent()
    {
        if (_trTriggerBox == null)
        {
            // Children are found by exact name; if a child is missing its field stays null and the
            // subclass setup for that part is skipped.
            _trTriggerBox = transform.Find("TriggerBox");
        }

        if (_trTriggerIcon == null)
        {
            _trTriggerIcon = transform.Find("TriggerIcon");
        }
    }
    #endregion

    #region Virtual
    protected virtual void SubscribeEvent()
    {
        #region Event
        // The switch handles Normal, Event, Popup and MiniGame; any other status reaches no
        // handler.
        OnEvent<GameStatusChangedEvent>()
             .Where(_ => isObjectInUse)
             .Subscribe(a =>
             {
                 switch (a.Status)
                 {
                     case GameStatus.Normal:
                         OnGameStatusNormalChanged(a);
                         break;
                     case GameStatus.Event:
                         OnGameStatusEventChanged(a);
                         break;
                     case GameStatus.Popup:
                         OnGameStatusPopupChanged(a);
                         break;
                     case GameStatus.MiniGame:
                         OnGameStatusMiniGameChanged(a);
                         break;
                 }
             })
             .DisposeWith(this);

        OnEvent<ResetAllDataEvent>()
           .Where(_ => (isObjectInUse && (_.State == ResetAllDataEventState.Ready)))
           .Subscribe(OnResetAllDataReadyEventHandler)
           .DisposeWith(this);

        OnEvent<LevelStartReadyEvent>()
            .Where(_ => isObjectInUse)
            .Subscribe(OnLevelStartReadyEventHandler)
            .DisposeWith(this);

        OnEvent<LevelEndReadyEvent>()
            .Where(_ => isObjectInUse)
            .Subscribe(OnLevelEndReadyEventHandler)
            .DisposeWith(this);
        #endregion
    }

    protected virtual void SetupViewComponent()
    {
    }

    protected virtual void SetupOverrideActorName()
    {
    }

    public virtual void OnConversationStart(Transform actor)
    {
    }

    public virtual void OnConversationLine(Subtitle subtitle)
    {
    }

    public virtual void OnConversationEnd(Transform actor)
    {
    }

    public virtual void OnConversationCancelled(Transform actor)
    {
    }


    protected virtual void OnRecordPersistentData()
    {
    }

    protected virtual void OnApplyPersistentData()
    {
        // Applying persistent data runs the same setup command as first initialization.
        ExecuteSetupObject(gameObject);
    }

    protected virtual void OnResetAllDataReadyEventHandler(ResetAllDataEvent data)
    {
    }

    public virtual void OnGameStatusNormalChanged(GameStatusChangedEvent data)
    {
    }

    public virtual void OnGameStatusEventChanged(GameStatusChangedEvent data)
    {
    }

    public virtual void OnGameStatusPopupChanged(GameStatusChangedEvent data)
    {
    }

    public virtual void OnGameStatusMiniGameChanged(GameStatusChangedEvent data)
    {
    }

    public virtual void OnLevelStartReadyEventHandler(LevelStartReadyEvent data)
    {
    }

    public virtual void OnLevelEndReadyEventHandler(LevelEndReadyEvent data)
    {
        // Only the End state of a level-end event resets the object; other states do nothing here.
        if (data.State == LevelEndReadyEventState.End)
        {
            ResetObject();
        }
    }

    public virtual void ResetObject()
    {
    }
    #endregion
}

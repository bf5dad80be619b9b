/*
 * Shows a portal's name label and particle effect according to its two locks, IsLocked and
 * IsLevelGroupLocked, and keeps IsLocked in sync with the Dialogue System in both directions.
 * Model changes write IsLocked to the actor's Lua field. A Lua observer added after setup watches
 * Actor[gameObject.name].IsLocked at the end of each conversation and writes changes back to the
 * model. While both locks are clear, the particles play, and the label is shown and bobs up and
 * down each frame while visible.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using TMPro;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

public class OZPortalView : OZPortalViewBase
{
    private TextMeshProUGUI _textName;                                  // _textName을 refresh할 때 OnDisable over write 방지.
    private Transform _trTextName;
    private ParticleSystem _particleSystem;
    private string _isLockedLuaObserverExpression;
    private LuaChangedDelegate _isLockedLuaChangedHandler;
    private Renderer _renderer;                                     // for Animate Text hover
    /// <summary>
    /// Phase of the label's bob in degrees, kept in the range 0 to 360.
    /// </summary>
    private float angle;
    private float maxUpAndDown = 0.7f;                              // for Animate Text hover
    private float speed = 200f;                                     // for Animate Text hover
    /// <summary>
    /// Equals π/180 and turns the degree angle into radians for Mathf.Sin.
    /// </summary>
    private float toDegrees = 0.017453292f;                         // for Animate Text hover

    #region Unity LifeCycle
    protected override void OnDestroy()
    {
        base.OnDestroy();

        RemoveLuaObserver();
    }

    public override void Awake()
    {
        base.Awake();

        _particleSystem = GetComponentInChildren<ParticleSystem>();
        _renderer = GetComponent<Renderer>();
        // The label must exist at NameUI/TextName, or GetComponent is called on null.
        _textName = transform.Find("NameUI/TextName").GetComponent<TextMeshProUGUI>();
        _trTextName = _textName.transform;

        // The watch expression and the delegate are built once so that the add and remove calls
        // pass identical arguments.
        _isLockedLuaObserverExpression = "return Actor['" + gameObject.name + "'].IsLocked";
        _isLockedLuaChangedHandler = OnIsLockedChangedForLuaObserver;
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Update()
    {
        // The label moves only while it is shown, the renderer is on-screen, and both locks are
        // clear.
        if (_textName.isActiveAndEnabled && _renderer.isVisible)
        {
            if (!_IsLocked && !_IsLevelGroupLocked)
            {
                var val = speed * Time.deltaTime;
                if (val > 0)
                {
                    // The angle advances 200 degrees per second, and 0.7 × sin(angle) is added to
                    // the label's current y. With a deltaTime of 0.01 the angle grows by 2; at an
                    // angle of 90 the label rises 0.7 in that frame. The offset builds on the
                    // previous position each frame.
                    angle += val;
                    if (angle > 360)
                        angle -= 360;

                    (_trTextName as RectTransform).anchoredPosition = new Vector2((_trTextName as RectTransform).anchoredPosition.x, (_trTextName as RectTransform).anchoredPosition.y + maxUpAndDown * Mathf.Sin(angle * toDegrees));
                }
            }
        }
    }
    #endregion

    public override void SetupObjectExecuted(SetupObjectCommand command)
    {
        base.SetupObjectExecuted(command);

        // The observer starts only after setup, so Lua changes made before setup are not
        // forwarded.
        AddLuaObserver();
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textName, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Character_Name);
    }

    #region AccessOverride
    public override void IsLockedChanged(bool isLocked)
    {
        base.IsLockedChanged(isLocked);

        if (!OZPortal.IsUFrameBindingFinished)
            return;

        // Copies the lock into the actor's Lua IsLocked field, keyed by the model's Name, before
        // updating the effects.
        DialogueLua.SetActorField(OZPortal.Name, "IsLocked", isLocked);

        CheckAndPlayPortalFx();
    }

    public override void IsLevelGroupLockedChanged(bool isLocked)
    {
        base.IsLevelGroupLockedChanged(isLocked);
        
        if (!OZPortal.IsUFrameBindingFinished)
            return;

        CheckAndPlayPortalFx();
    }
    #endregion

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        // After each quest conversation ends, the level-group lock is checked again.
        this.OnEvent<ConversationEvent>().Where(a => a.State == ConversationEventState.End && a.EventType == OZEventType.Quest).Subscribe(_ => {
            ExecuteSetIsLevelGroupLocked();
        }).DisposeWith(this);
    }

    protected override void SetupOverrideActorName()
    {
        base.SetupOverrideActorName();

        // The label text is the localized Name field of the actor with this portal's Name.
        OZPortal.LocalizedName = DialogueLua.GetLocalizedActorField(OZPortal.Name, "Name").AsString;
        _textName.text = OZPortal.LocalizedName;
    }

    public override void ResetObject()
    {
        base.ResetObject();

        // Publishes a command asking for this portal to be removed from the game manager's Portal
        // collection.
        RemoveItemInGameManagerCollectionCommand command = new RemoveItemInGameManagerCollectionCommand();
        command.CollectionType = CollectionType.Portal;
        command.Item = gameObject;
        Publish(command);
    }

    private void AddLuaObserver()
    {
        // Adding and removing the observer are both skipped when there is no model or no
        // DialogueManager instance.
        if (OZPortal != null && DialogueManager.Instance != null)
            DialogueManager.AddLuaObserver(_isLockedLuaObserverExpression, LuaWatchFrequency.EndOfConversation, _isLockedLuaChangedHandler);
    }

    private void RemoveLuaObserver()
    {
        if (OZPortal != null && DialogueManager.Instance != null)
            DialogueManager.RemoveLuaObserver(_isLockedLuaObserverExpression, LuaWatchFrequency.EndOfConversation, _isLockedLuaChangedHandler);
    }

    /// <summary>
    /// Actor["portalName"].IsLocked 값 변화 체크.
    /// </summary>
    private void OnIsLockedChangedForLuaObserver(LuaWatchItem luaWatchItem, PixelCrushers.DialogueSystem.Lua.Result newValue)
    {
        OZPortal.IsLocked = newValue.AsBool;
    }

    private void CheckAndPlayPortalFx()
    {
        // Both locks must be clear to play the particles and show the label; either lock stops the
        // particles and hides the label, which also stops the bob in Update.
        if (!OZPortal.IsLevelGroupLocked && !OZPortal.IsLocked)
        {
            if (_particleSystem != null)
                _particleSystem.Play();

            _textName.enabled = true;
        }
        else
        {
            if (_particleSystem != null)
                _particleSystem.Stop();

            _textName.enabled = false;
        }
    }

    private IEnumerator OnRefreshText()
    {
        _textName.enabled = false;
        yield return null;
        _textName.enabled = true;
    }

    protected override void OnResetAllDataReadyEventHandler(ResetAllDataEvent data)
    {
        base.OnResetAllDataReadyEventHandler(data);

        if (data.State == ResetAllDataEventState.Completed)
        {
            // When the reset completes, the next-level collection is emptied and the Lua observer
            // is removed.
            OZPortal.NextLevelCollections.Clear();
            DialogueManager.RemoveLuaObserver(_isLockedLuaObserverExpression, LuaWatchFrequency.EndOfConversation, _isLockedLuaChangedHandler);
            return;
        }
    }
}

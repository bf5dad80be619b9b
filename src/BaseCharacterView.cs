/*
 * Drives a character's on-screen body: it builds or reuses a body prefab from a status record,
 * applies a dress texture set and an idle animation, moves the character with a PolyNavAgent, and
 * fades, hides or recycles the object. SetupCharacter must run before Move, LookAt, the fades or
 * SetVisible, because those use characterAutoAction, which SetupBody assigns from the body. The
 * fields body, bodyType and curDressName let repeated setups skip work, and SwapCharacterInfo
 * copies them. Removal from the character collection is requested by publishing a command.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;
using GameDataEditor;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Snapshot of a view's name, body, dress and iso position; body holds a reference to the same
/// Transform, not a copy.
/// </summary>
public struct SwapCharacterInfo
{
    public string name;
    public string bodyType;
    public string dressName;
    public Transform body;
    public Vector3 isoPosition;

    /// <summary>
    /// Throws if the view's BaseCharacter or IsoObject is null.
    /// </summary>
    public SwapCharacterInfo(BaseCharacterView view)
    {
        name = view.BaseCharacter.Name;
        bodyType = view.bodyType;
        dressName = view.curDressName;
        body = view.body;
        isoPosition = view.IsoObject.Position;
    }
}

public class BaseCharacterView : BaseCharacterViewBase {
    /// <summary>
    /// Null means the default textures; SetupBody clears it whenever it builds a new body.
    /// </summary>
    public string curDressName;
    [System.NonSerialized]
    public string bodyType;
    [System.NonSerialized]
    public Transform body;
    [System.NonSerialized]
    public CharacterAutoAction characterAutoAction;//다리안쓰는 캐릭터(ex_ 유령)

    protected BoneAnimation _boneAni;
    protected PolyNavAgent _polyNav;
    protected Vector3 _nextWorldPos;
    protected OZBarkUI _barkUI;
    protected PolygonCollider2D _polygonCollider2D;
    protected bool _isTriggerIconAndTriggerBoxAndGossipUISetup;
    protected OverrideActorName _overrideActorName;

    public bool FacingLeft { get; set; }
    public IsoObject IsoObject { get; set; }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (_polyNav != null)
        {
            _polyNav.OnDestinationReached += OnDestinationReached;
            _polyNav.OnDestinationInvalid += OnDestinationInvalid;
        }
    }

    /// <summary>
    /// Unsubscribes so a disabled view gets no navigation callbacks; OnEnable adds them back.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();

        if (_polyNav != null)
        {
            _polyNav.OnDestinationReached -= OnDestinationReached;
            _polyNav.OnDestinationInvalid -= OnDestinationInvalid;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (_polyNav != null)
        {
            _polyNav.OnDestinationReached -= OnDestinationReached;
            _polyNav.OnDestinationInvalid -= OnDestinationInvalid;
        }
    }

    public override void Awake()
    {
        base.Awake();

        IsoObject = GetComponent<IsoObject>();
        FacingLeft = true;

        _polyNav = GetComponent<PolyNavAgent>();

        // Needs a child named BarkUI with an OZBarkUI; without one, Find returns null and this
        // line throws.
        _barkUI = transform.Find("BarkUI").GetComponent<OZBarkUI>();
        _overrideActorName = gameObject.transform.GetOrAddComponent<OverrideActorName>();

        if (_polyNav != null)
        {
            _polyNav.OnDestinationReached += OnDestinationReached;
            _polyNav.OnDestinationInvalid += OnDestinationInvalid;
        }
    }

    /// <summary>
    /// When the body has a PolygonCollider2D, this turns off the character's own navigation
    /// obstacle and waits one frame before SetDestination runs; StopMove turns it back on.
    /// </summary>
    public virtual IEnumerator Move(Vector2 pos)
    {
        if (_polygonCollider2D != null)
        {
            characterAutoAction.polyNavObstacle.enabled = false;
            yield return null;
        }

        characterAutoAction.updateAnimation = true;
        // OnReached calls StopMove whatever bool the agent passes back.
        _polyNav.SetDestination(pos, OnReached);
    }

    public virtual void StopMove()
    {
        if (_polyNav != null)
        {
            _polyNav.Stop();
        }

        if (_polygonCollider2D != null)
        {
            characterAutoAction.polyNavObstacle.enabled = true;
        }
    }

    public virtual void SwapCharacter(SwapCharacterInfo dest)
    {
    }

    /// <summary>
    /// Stops moving and waits for the end of the frame before turning; the turn is skipped if no
    /// body has been set up.
    /// </summary>
    public virtual IEnumerator LookAt(Transform target)
    {
        StopMove();
        yield return new WaitForEndOfFrame();

        if (characterAutoAction != null)
        {
            characterAutoAction.SetDirectionTo(target.position);
        }
    }

    #region Events
    /// <summary>
    /// Reactivates the object if needed, then waits until the body's fade-in with 1.5 finishes.
    /// </summary>
    public override IEnumerator FadeIn()
    {
        yield return null;

        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        yield return StartCoroutine(characterAutoAction.FadeIn(1.5f));
    }

    /// <summary>
    /// After the fade, a pooled object is reset unless asked to stay active. A non-pooled object is
    /// set active or inactive to match isActiveAfterFadeOut, and is removed from the character
    /// collection only when deactivated. A pooled object kept active is left as it is.
    /// </summary>
    public override IEnumerator FadeOut(bool isActiveAfterFadeOut = false)
    {
        yield return StartCoroutine(characterAutoAction.FadeOut(1.5f));

        if (_isObjectPoolObj)
        {
            if (isActiveAfterFadeOut == false)
            {
                ResetObject();
            }
        }
        else
        {
            gameObject.SetActive(isActiveAfterFadeOut);

            if (isActiveAfterFadeOut == false)
            {
                var command = new RemoveItemInGameManagerCollectionCommand();
                command.CollectionType = CollectionType.Character;
                command.Item = gameObject;
                Publish(command);
            }
        }
    }

    public override void SetVisible(bool visible)
    {
        if (visible)
        {
            characterAutoAction.SetVisible();
        }
        else
        {
            characterAutoAction.SetInvisible();
        }
    }
    #endregion

    #region Others
    /// <summary>
    /// Negates the body's x scale, e.g. 1 becomes -1, and toggles FacingLeft with it; needs a body.
    /// </summary>
    public void Flip()
    {
        FacingLeft = !FacingLeft;

        Vector3 scale = body.localScale;
        scale.x *= -1;
        body.localScale = scale;
    }

    /// <summary>
    /// The order matters: SetupBody may create characterAutoAction and _boneAni, which
    /// SetupAnimationClip and SetupDress then use.
    /// </summary>
    public virtual void SetupCharacter(string statusKey)
    {
        var gdeGameObjectStatus = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_ObjectStatusDataData>(statusKey);

        //트리거가 바로 셋업됨
        _isObjectPoolObj = !gdeGameObjectStatus.hasCustomParent;

        SetupBody(gdeGameObjectStatus);
        SetupAnimationClip(gdeGameObjectStatus);
        SetupDress(gdeGameObjectStatus);

        // StartCoroutine needs an active GameObject, so this starts only for active views;
        // SetupObjectExecuted also starts it.
        if (gameObject.activeSelf)
        {
            StartCoroutine(SetupTriggerIconAndTriggerBoxAndGossipUI());
        }
    }

    public override void SetupObjectExecuted(SetupObjectCommand command)
    {
        //트리거가 셋업이 늦게됨
        base.SetupObjectExecuted(command);
        StartCoroutine(SetupTriggerIconAndTriggerBoxAndGossipUI());
    }

    /// <summary>
    /// An empty bodyType keeps the current body. The same bodyType reuses the body and refreshes
    /// only its direction settings. A different one destroys the old body and instantiates the new
    /// prefab.
    /// </summary>
    protected virtual void SetupBody(GDEGame_ObjectStatusDataData gdeGameObjectStatus)
    {
        if (string.IsNullOrEmpty(gdeGameObjectStatus.bodyType))
        {
            return;
        }

        if (body != null)
        {
            if (string.Equals(bodyType, gdeGameObjectStatus.bodyType))
            {
                characterAutoAction.Reset();
                characterAutoAction.directionType = gdeGameObjectStatus.directionType.ConvertStringToEnum<MMDirectionType>();
                characterAutoAction.isDirectionChangeAvailable = gdeGameObjectStatus.isDirectionChangeAvailable;
                return;
            }
            else
            {
                // Unity defers Destroy to the end of the frame, so the old body still exists
                // briefly next to the new clone.
                Destroy(body.gameObject);
            }
        }

        var prefab = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Bodies/",
                         gdeGameObjectStatus.bodyType, ResourceManager.CacheLifeTime.World);
        var clone = Instantiate<GameObject>(prefab);

        body = clone.transform;
        // Passing false keeps the prefab's local position, rotation and scale under this view.
        body.SetParent(transform, false);
        _boneAni = body.GetComponent<BoneAnimation>();
        characterAutoAction = body.GetComponent<CharacterAutoAction>();
        characterAutoAction.Reset();
        characterAutoAction.directionType = gdeGameObjectStatus.directionType.ConvertStringToEnum<MMDirectionType>();
        characterAutoAction.isDirectionChangeAvailable = gdeGameObjectStatus.isDirectionChangeAvailable;
        characterAutoAction.isHumanType = gdeGameObjectStatus.isHumunType; 
        bodyType = gdeGameObjectStatus.bodyType;
        // Clearing this makes SetupDress load textures onto the new bone animation even when the
        // dress name has not changed.
        curDressName = null;
        _polygonCollider2D = body.GetComponent<PolygonCollider2D>();

        body.name = "Body";
    }

    /// <summary>
    /// An empty default dress restores the original textures. Otherwise the texture set loads only
    /// when it differs from curDressName, so a repeat setup with the same dress skips the load.
    /// </summary>
    protected virtual void SetupDress(GDEGame_ObjectStatusDataData gdeGameObjectStatus)
    {
        if (string.IsNullOrEmpty(gdeGameObjectStatus.defaultDressName))
        {
            _boneAni.RestoreTextures();
            curDressName = null;
        }
        else
        {
            if (!string.Equals(curDressName, gdeGameObjectStatus.defaultDressName))
            {
                curDressName = gdeGameObjectStatus.defaultDressName;
                AutoSingletonManager<ResourceManager>.Instance.CharacterTextureSetLoad(gdeGameObjectStatus.defaultDressName, _boneAni);
            }
        }
    }

    protected virtual void SetupAnimationClip(GDEGame_ObjectStatusDataData gdeGameObjectStatus)
    {
        // With no default animation named, the current idle clip stays as it is.
        if (string.IsNullOrEmpty(gdeGameObjectStatus.defaultAnimationName))
        {
            return;
        }

        characterAutoAction.idleAnimClipName = characterAutoAction.GetAnimNameIncludingAnimIndex(gdeGameObjectStatus.defaultAnimationName);
    }

    /// <summary>
    /// Does nothing here; subclasses override it to build the trigger icon, trigger box and gossip
    /// UI.
    /// </summary>
    protected virtual IEnumerator SetupTriggerIconAndTriggerBoxAndGossipUI()
    {
        yield break;
    }
    #endregion

    #region 말풍선
    public virtual void OnBarkStart(Transform actor)
    {}

    public virtual void OnBarkEnd(Transform actor)
    {}

    public virtual void OnBarkLine(Subtitle subtitle) { }

    #endregion

    #region move
    /// <summary>
    /// isReached is ignored; either outcome stops the agent and turns the obstacle back on.
    /// </summary>
    public void OnReached(bool isReached)
    {
        StopMove();
    }

    public void OnDestinationReached()
    {
    }

    public void OnDestinationInvalid()
    {
    }
    #endregion

    #region game status
    /// <summary>
    /// Shows the bark panel in the normal status; OnGameStatusEventChanged hides it in the event
    /// status.
    /// </summary>
    public override void OnGameStatusNormalChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusNormalChanged(data);

        if (_barkUI != null)
            _barkUI.SetPanel(true);
    }

    public override void OnGameStatusEventChanged(GameStatusChangedEvent data)
    {
        base.OnGameStatusEventChanged(data);

        if (_barkUI != null)
            _barkUI.SetPanel(false);
    }
    #endregion

    /// <summary>
    /// A pooled object stops moving, is marked free and loses its dress so the next setup applies
    /// it again. Every object, pooled or not, then publishes its removal from the character
    /// collection.
    /// </summary>
    public override void ResetObject()
    {
        base.ResetObject();

        if (_isObjectPoolObj)
        {
            StopMove();
            isObjectInUse = false;
            curDressName = null;
        }
        
        var command = new RemoveItemInGameManagerCollectionCommand();
        command.CollectionType = CollectionType.Character;
        command.Item = gameObject;
        Publish(command);
    }

    public override void SpeedChanged(float speed)
    {
    }
}

/*
 * Adds sprite-specific behaviour to the object view: alpha fades, horizontal flipping and
 * per-status layout of the trigger icon and collider. The trigger transforms it uses are looked up
 * by the base class in Awake, and SetupItem is re-run from ObjectStatusChanged once the base
 * Initialize has set _isInitialized. Both fades and SetVisible change only the alpha channel of
 * the cached SpriteRenderer and keep its RGB. ResetObject extends the base reset by publishing a
 * command that removes this gameObject from the item collection.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class BaseItemView : BaseItemViewBase
{
    protected float _speed = 1f;
    /// <summary>
    /// Seconds for a full fade, used by FadeOut as well as FadeIn; at 1, alpha moves by
    /// Time.deltaTime each frame.
    /// </summary>
    private float _fadeInDuration = 1f;

    private SpriteRenderer _spriteRenderer;

    #region Properties
    /// <summary>
    /// Logical facing flag kept in step with the sign of localScale.x by Flip; Awake sets it to
    /// true without touching the scale.
    /// </summary>
    public bool FacingLeft { get; set; }

    /// <summary>
    /// Lazily caches the renderer, so the fades and setup work even if they run before Awake has
    /// assigned it.
    /// </summary>
    protected SpriteRenderer SpriteRenderer
    {
        get
        {
            if (_spriteRenderer == null)
            {
                _spriteRenderer = GetComponent<SpriteRenderer>();
            }
            return _spriteRenderer;
        }
        set { _spriteRenderer = value; }
    }
    #endregion

    #region Monobehaviour
    public override void Awake()
    {
        base.Awake();
        // RequireComponent guarantees the SpriteRenderer exists, so this lookup is expected to
        // succeed.
        SpriteRenderer = GetComponent<SpriteRenderer>();
        FacingLeft = true;
    }
    #endregion

    #region Public
    public void Flip()
    {
        FacingLeft = !FacingLeft;
        var newScale = transform.localScale;
        // Mirrors the sprite by negating x scale, e.g. 1 becomes -1, which also mirrors every
        // child, including trigger icon and collider children.
        newScale.x *= -1;
        transform.localScale = newScale;
    }

    public override System.Collections.IEnumerator FadeIn()
    {
        while (SpriteRenderer.color.a < 1f)
        {
            // At 60 fps with a duration of 1, each frame adds about 0.0167, so going from 0 to 1
            // takes about 60 frames.
            SpriteRenderer.color = new Color(SpriteRenderer.color.r, SpriteRenderer.color.g, SpriteRenderer.color.b, SpriteRenderer.color.a + (Time.deltaTime / _fadeInDuration));
            yield return null;
        }
    }

    public override System.Collections.IEnumerator FadeOut(bool isActiveAfterFadeOut = false)
    {
        while (SpriteRenderer.color.a > 0f)
        {
            SpriteRenderer.color = new Color(SpriteRenderer.color.r, SpriteRenderer.color.g, SpriteRenderer.color.b, SpriteRenderer.color.a - (Time.deltaTime / _fadeInDuration));
            yield return null;
        }
        // Runs only after alpha reaches 0; with the default argument the object ends up inactive.
        gameObject.SetActive(isActiveAfterFadeOut);
    }

    /// <summary>
    /// Sets alpha instantly to 1 or 0; unlike FadeOut it never changes the object's active state.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        if (visible)
        {
            SpriteRenderer.color = new Color(SpriteRenderer.color.r, SpriteRenderer.color.g, SpriteRenderer.color.b, 1f);
        }
        else
        {
            SpriteRenderer.color = new Color(SpriteRenderer.color.r, SpriteRenderer.color.g, SpriteRenderer.color.b, 0f);
        }
    }

    protected virtual void SetupItem()
    {
        // Each part is set up only if the matching child was found under this transform in the
        // base Awake.
        if (_trTriggerIcon != null)
        {
            SetupTriggerIcon();
        }

        if (_trTriggerBox != null)
        {
            SetupTriggerBox();
        }

        SetupCollider();
    }

    protected virtual void SetupSprite(GameDataEditor.GDEGame_ObjectStatusDataData gdeGameObjectStatus)
    {
    }

    protected virtual void SetupTriggerBox()
    {
    }

    protected virtual void SetupTriggerIcon()
    {
        // Zeroing first leaves local z at 0 on both paths below, since each keeps the current z.
        _trTriggerIcon.localPosition = Vector3.zero;
        TriggerIconVC triggerIconVC = _trTriggerIcon.GetComponent<TriggerIconVC>();
        if (triggerIconVC != null)
        {
            for (int i = 0; i < triggerIconVC.TriggerIconOffsetInfos.Length; i++)
            {
                // The first offset entry whose status equals the current status wins, and the
                // return skips the bounds-based fallback.
                if (triggerIconVC.TriggerIconOffsetInfos[i].objStatus == BaseItem.ObjectStatus)
                {
                    _trTriggerIcon.localPosition = new Vector3(triggerIconVC.TriggerIconOffsetInfos[i].offSetX, triggerIconVC.TriggerIconOffsetInfos[i].offSetY, _trTriggerIcon.localPosition.z);
                    return;
                }
            }
        }
        // Fallback puts the icon at the sprite's top edge plus TRIGGER_ICON_OFFSET, e.g. bounds
        // center y 2 and extent 0.5 give y 2.65.
        _trTriggerIcon.position = new Vector3(SpriteRenderer.bounds.center.x, SpriteRenderer.bounds.center.y + (SpriteRenderer.bounds.extents.y) + TRIGGER_ICON_OFFSET, _trTriggerIcon.position.z);
    }

    protected virtual void SetupCollider()
    {
        // Objects carrying a PolyNavObstacle are left alone; their colliders are not switched by
        // status.
        if (GetComponent<PolyNavObstacle>() != null)
        {
            return;
        }
        var colliderRoot = transform.Find("Collider");
        if (colliderRoot != null)
        {
            if (colliderRoot.childCount == 0)
            {
                return;
            }

            // All collider variants are switched off before one is turned on, so at most one stays
            // active.
            for (int i = 0; i < colliderRoot.childCount; i++)
            {
                colliderRoot.GetChild(i).gameObject.SetActive(false);
            }
            // Looks for a child named exactly like the status enum value, such as "Status_0"; if
            // neither it nor "Default" exists, every child stays inactive.
            var objStatus = colliderRoot.Find(BaseItem.ObjectStatus.ToString());
            if (objStatus != null)
            {
                objStatus.gameObject.SetActive(true);
            }
            else
            {
                var colliderDefault = colliderRoot.Find("Default");
                if(colliderDefault!=null)
                {
                    colliderRoot.Find("Default").gameObject.SetActive(true);
                }
            }
        }
    }
    #endregion

    #region Overrides
    public override void ResetObject()
    {
        base.ResetObject();
        // Publishes a command asking for this gameObject to be removed from the Item collection.
        var cmdRemove = new RemoveItemInGameManagerCollectionCommand();
        cmdRemove.CollectionType = CollectionType.Item;
        cmdRemove.Item = gameObject;
        Publish(cmdRemove);
    }

    /// <summary>
    /// The status is kept in step with the actor's Status in Lua, so a taken item stays taken;
    /// Status_0 fades the item out (also when set up with it), another status sets it up again.
    /// </summary>
    public override void ObjectStatusChanged(ObjectStatus value)
    {
        base.ObjectStatusChanged(value);
        // Changes that arrive before the view model's binding-finished flag is set are ignored
        // here, apart from the base call.
        if (!BaseItem.IsUFrameBindingFinished)
            return;
        // The actor key is BaseItem.Name, which the base Initialize sets from the gameObject name
        // without "(Clone)".
        PixelCrushers.DialogueSystem.DialogueLua.SetActorField(BaseItem.Name, "Status", value.ToString());
        if (value == ObjectStatus.Status_0)
            StartCoroutine(FadeOut(false));
        else if (_isInitialized)
            SetupItem();
    }
    #endregion
}

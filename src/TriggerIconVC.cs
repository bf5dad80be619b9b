/*
 * Runs a tappable icon under a BaseObjectView: SetupTriggerIcon picks its sprite and stores the
 * action, SetTriggerIconActive shows or hides it and tweens its scale, and Update bobs it while
 * shown. EasyTouch handlers, added in OnEnable and removed in OnDisable, dim it on touch-down and,
 * on touch-up over it, hide it, turn the player toward the view and run the stored action.
 */
using UnityEngine;
using UnityEngine.Events;

using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;

using GameDataEditor;
using SmoothMoves;

using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Pathfinding;


public class TriggerIconVC : TriggerIconVCBase
{
    float maxUpAndDown = 0.003f;
    float speed = 200f;
    /// <summary>
    /// Multiplying a degree angle by this gives radians for Mathf.Sin.
    /// </summary>
    float toDegrees = 0.0174532924f;

    public TriggerIconOffsetInfo[] TriggerIconOffsetInfos;
    public BoxCollider2D boxCollider2D;

    SpriteRenderer _spriteRenderer;
    bool _isUsed;

    float angle = 0;

    UnityAction _triggerIconAction;

    void OnEnable()
    {
        EasyTouch.On_TouchDown += OnTouchDown;
        EasyTouch.On_TouchUp += OnTouchUp;
    }

    void OnDisable()
    {
        EasyTouch.On_TouchDown -= OnTouchDown;
        EasyTouch.On_TouchUp -= OnTouchUp;

        transform.DOKill(false);
    }

    void OnDestory()
    {
        transform.DOKill(false);
    }

    public override void Awake()
    {
        base.Awake();

        View = transform.GetComponentInParent<BaseObjectView>();

        _spriteRenderer = GetComponent<SpriteRenderer>();
        boxCollider2D = GetComponent<BoxCollider2D>();
        _spriteRenderer.enabled = false;

        // Starts hidden at the unfocused 0.7 scale; needs a SpriteRenderer and a BoxCollider2D on
        // this object, and overwrites any assigned boxCollider2D.
        SetTriggerIconActive(false, false);
    }

    void Update()
    {
        if (_isUsed == true)
        {
            float deltaDeg = speed * Time.deltaTime;
            // Skips frames where time does not advance, such as under a zero time scale.
            if (deltaDeg > 0.0f)
            {
                angle += deltaDeg;
                if (angle > 360.0f)
                {
                    angle -= 360.0f;
                }

                // The sine term is added to the current y each frame, so the steps over one
                // 360-degree turn roughly cancel and the icon bobs instead of drifting; at 200
                // degrees per second a turn takes 1.8 seconds.
                transform.position = new Vector3(transform.position.x, transform.position.y + maxUpAndDown * Mathf.Sin(angle * toDegrees), transform.position.z);
            }
        }
    }
        

    public void SetTriggerIconActive(bool active, bool focus)
    {
        if (active == true)
        {
            // Restores full white after the half-grey tint set in OnTouchDown.
            _spriteRenderer.color = new Color(1, 1, 1, 1);
        }

        // The scale tween runs on hide as well as show: focus goes to scale 1, otherwise 0.7, over
        // one second.
        if (focus == true)
            transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutElastic).SetAutoKill();
        else
            transform.DOScale(new Vector3(0.7f, 0.7f, 1), 1).SetEase(Ease.OutElastic).SetAutoKill();

        _isUsed = active;
        _spriteRenderer.enabled = active;
        boxCollider2D.enabled = active;
    }


    public void SetupTriggerIcon(OZEventInfo eventInfo, UnityAction action)
    {
        // Event types not listed keep the current sprite; the stored action replaces any earlier
        // one.
        if (eventInfo.EventType == OZEventType.GossipTouchPlayer)
            _spriteRenderer.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_UI_Game_ActionIcon_Gossip, ResourceManager.CacheLifeTime.Game);
        else if (eventInfo.EventType == OZEventType.GossipTouch)
            _spriteRenderer.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_UI_Game_ActionIcon_Gossip, ResourceManager.CacheLifeTime.Game);
        else if (eventInfo.EventType == OZEventType.Gallery)
            _spriteRenderer.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_UI_Game_ActionIcon_Gossip, ResourceManager.CacheLifeTime.Game);
        else if (eventInfo.EventType == OZEventType.Quest)
            _spriteRenderer.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GameDataEditor.GDEItemKeys.Game_Sprite_Sprite_UI_Game_ActionIcon_Gossip, ResourceManager.CacheLifeTime.Game);

        _triggerIconAction = action;
    }

    public void OnTouchUpSequence()
    {
        SetTriggerIconActive(false, false);
        // The look-at coroutine runs on this component and starts before the stored action is
        // invoked.
        StartCoroutine(OZTools.Player.LookAt(View.transform));

         if (_triggerIconAction != null)
         {
             _triggerIconAction();
         }
    }




    public void OnTouchDown(Gesture gesture)
    {
        if (gesture.pickedObject == gameObject)
        {
            _spriteRenderer.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }

    }

    public void OnTouchUp(Gesture gesture)
    {
        if (gesture.pickedObject == gameObject)
        {
            OnTouchUpSequence();
        }
        else
        {
            // A release anywhere else undoes the tint, even if the press began on this icon.
            _spriteRenderer.color = new Color(1, 1, 1, 1);
        }
    }
}

/*
 * Tracks objects reported as inside the player's trigger box and announces whichever one is
 * nearest whenever that nearest object changes. Add and remove commands arriving on the player
 * view edit the list. Once Initialize has subscribed, Update re-sorts the list every frame while
 * the game status is Normal or MiniGame. A change publishes an event only when the new nearest
 * object is not null, so losing the last target just clears the stored one. When level-end
 * preparation starts, the list and the nearest object are emptied.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;

public class OZPlayerTriggerBoxVC : OZPlayerTriggerBoxVCBase
{
    public TriggerBoxOffsetInfo[] triggerBoxOffsetInfos;

    [HideInInspector]
    public BoxCollider2D boxCollider2D;

    private List<GameObject> _targetInTriggerBoxList =
        new List<GameObject>();

    private GameObject _closestTargetInTriggerBox;

    private bool _targetAdded;
    private bool _isInitialized;

    public override void Awake()
    {
        base.Awake();

        boxCollider2D = transform.GetOrAddComponent<BoxCollider2D>();

        // The parent lookup lets this component sit on a child object of the player.
        View = transform.GetComponentInParent<OZPlayerView>();
    }

    /// <summary>
    /// Until this runs, Update does nothing, because UpdateClosestTargetInTriggerBox requires
    /// _isInitialized.
    /// </summary>
    public void Initialize()
    {
        if (!_isInitialized)
        {
            SubscribeEvent();

            _isInitialized = true;
        }
    }

    private void Update()
    {
        UpdateClosestTargetInTriggerBox();
    }

    private void UpdateClosestTargetInTriggerBox()
    {
        if (_isInitialized && (MMTools.GameManager.GameStatus == GameStatus.Normal || 
		    MMTools.GameManager.GameStatus == GameStatus.MiniGame))
    	{
    		CheckAndChangeClosetTargetTriggerBox();
    	}
    }

    private void CheckAndChangeClosetTargetTriggerBox()
    {
        GameObject closestTargetInTriggerBox = FindClosestTargetInTriggerBox();

        // The comparison is by reference, so the event fires only on an actual change; a list edit
        // that keeps the same nearest object publishes nothing.
        if (_closestTargetInTriggerBox != closestTargetInTriggerBox)
	    {
    	    _closestTargetInTriggerBox = closestTargetInTriggerBox;

    		// When the nearest becomes null, no event is published, so listeners keep the last
    		// announced target.
    		if (_closestTargetInTriggerBox != null)
    		{
    			(View as OZPlayerView).Publish(new ClosestTargetInTriggerBoxChangedEvent
    			{
    				target = _closestTargetInTriggerBox
    			});	
    		}
    	}
    }

    private GameObject FindClosestTargetInTriggerBox()
    {
        if (_targetInTriggerBoxList == null)
        {
            return null;
        }

        if (_targetInTriggerBoxList.Count > 1)
        {
            // The sort is in place and uses only x and y distance. For example, targets 3 and 1
            // units away are reordered nearest-first, and the one at 1 is returned.
            _targetInTriggerBoxList.Sort(delegate(GameObject x, GameObject y)
            {
                float distanceX =
                    Vector2.Distance(transform.position, x.transform.position);

                float distanceY =
                    Vector2.Distance(transform.position, y.transform.position);

                return distanceX.CompareTo(distanceY);
            });
        }

        // GameObject.gameObject returns the object itself.
        return _targetInTriggerBoxList.Count < 1 ? null :
               _targetInTriggerBoxList[0].gameObject;
    }

    private void SubscribeEvent()
    {
    	(View as OZPlayerView).OnEvent<LevelEndReadyEvent>()
            .Where(a => 
            {
                return (View as OZPlayerView).isObjectInUse && 
                    a.State == LevelEndReadyEventState.Start;
            })
    		.Subscribe(_ => 
    		{
                // The fields are cleared directly rather than through the check, so no event is
                // published for the emptied state.
                _closestTargetInTriggerBox = null;
    			_targetInTriggerBoxList.Clear();
    		})
    		.DisposeWith(View as OZPlayerView);

    	(View as OZPlayerView).OnEvent<AddTargetInTriggerBoxListCommand>()
    		.Subscribe(a => 
    		{
    			// Duplicates are ignored, and a new entry is evaluated at once rather than waiting
    			// for the next Update.
    			if (!_targetInTriggerBoxList.Contains(a.target))
    			{
    				_targetInTriggerBoxList.Add(a.target);

    				CheckAndChangeClosetTargetTriggerBox();
    			}
    		})
    		.DisposeWith(View as OZPlayerView);

    	(View as OZPlayerView).OnEvent<RemoveTargetInTriggerBoxListCommand>()
    		.Subscribe(a => 
    		{
    			if (_targetInTriggerBoxList.Contains(a.target))
    			{
                    _targetInTriggerBoxList.Remove(a.target);

                    // The match is by name, not reference, so a different tracked object with the
                    // same name also counts as the removed one.
                    bool isRemovedTargetBeingOfDisplay = 
                        _closestTargetInTriggerBox != null && 
                        System.String.Equals(_closestTargetInTriggerBox.name, a.target.name);

                    if (isRemovedTargetBeingOfDisplay)
                    {
                        _closestTargetInTriggerBox = null;

                        // Because the stored value is now null, re-running the check publishes the
                        // next-nearest remaining target immediately.
                        CheckAndChangeClosetTargetTriggerBox();
                    }
    			}
    		})
    		.DisposeWith(View as OZPlayerView);
    }
}

/*
 * Action that plays a named animation on the CharacterAutoAction found on a target object or its
 * children. The component is looked up on awake, looked up again on start only when the target
 * object has changed, and retried in OnUpdate if it is still missing.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PixelCrushers.DialogueSystem;

[TaskCategory("Dorvivex/OZ")]
public class PlayBoneAnimation : Action
{
    public SharedGameObject target ;
    public SharedString animName ;
    /// <summary>
    /// Holds the target that _anim was resolved from, so OnStart searches for components again only
    /// when the target object changes.
    /// </summary>
    private GameObject _oldTarget;
    private CharacterAutoAction _anim;
    public override void OnAwake()
    {
        _oldTarget = target.Value;
        GetComponentsFromTarget();
    }

    public override void OnStart()
    {
        if (_oldTarget != target.Value)
        {
            _oldTarget = target.Value;
            GetComponentsFromTarget();
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (_anim==null)
        {
            GetComponentsFromTarget();
            if (_anim==null)
                return TaskStatus.Failure;
        }
        // Returns Success right after the call and does not wait for the animation to finish.
        _anim.PlayAnimation(animName.Value, 2f, false);
        return TaskStatus.Success;
    }



    private void GetComponentsFromTarget()
    {
        if (_oldTarget!=null)
        {
            _anim = _oldTarget.GetComponent<CharacterAutoAction>();
            // Falls back to the first matching component among the children when the root object
            // has none.
            if (_anim==null)
            {
                _anim = _oldTarget.GetComponentInChildren<CharacterAutoAction>();
            }
        }
        else
            _anim = null;
    }
}

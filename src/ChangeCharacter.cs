/*
 * Loads the character texture set named by characterNameToLoad onto the target's BoneAnimation
 * through ResourceManager, finishing in a single update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class ChangeCharacter : Action
{
    public SharedGameObject target;
    public SharedString characterNameToLoad;

    public ChangeCharacter()
    {
    }

    public override TaskStatus OnUpdate()
    {
        // Any missing input (target, name or BoneAnimation component) fails the task before the
        // load is requested.
        if (target.Value == null)
            return TaskStatus.Failure;

        if (characterNameToLoad.Value == null)
            return TaskStatus.Failure;

        var asset = target.Value.GetComponent<SmoothMoves.BoneAnimation>();
        if (asset == null)
            return TaskStatus.Failure;

        ResourceManager.Instance.CharacterTextureSetLoad(characterNameToLoad.Value, asset);
        return TaskStatus.Success;
    }
}

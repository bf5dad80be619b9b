/*
 * Sets up an action tile like any object, then sets its object type to Trigger, replacing whatever
 * the base setup assigned.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UniRx;

public class OZActionTileController : OZActionTileControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        baseObject.ObjectType = MMObjectType.Trigger;
    }
}

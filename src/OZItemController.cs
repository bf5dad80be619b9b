using PixelCrushers.DialogueSystem;
using UnityEngine;

/// <summary>
/// The item's status comes from the actor named like it, so a taken item stays taken.
/// </summary>
public class OZItemController : OZItemControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        baseObject.ObjectStatus = DialogueLua.GetActorField(baseObject.Name, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
    }
}

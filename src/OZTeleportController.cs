/*
 * Reads a teleport's object type, status and lock flag from the Lua actor with the same name,
 * parsing the type and status strings into enums.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OZTeleportController : OZTeleportControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var teleport = baseObject as OZTeleportViewModel;

        var actor = DialogueManager.MasterDatabase.GetActor(teleport.Name);
        teleport.ObjectType = DialogueLua.GetActorField(teleport.Name, "ObjectType").AsString.ConvertStringToEnum<MMObjectType>();
        teleport.ObjectStatus = DialogueLua.GetActorField(teleport.Name, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
        (baseObject as OZTeleportViewModel).IsLocked = DialogueLua.GetActorField(baseObject.Name, "IsLocked").AsBool;
    }
}

/*
 * Fills an NPC view model from the Lua actor named after it. Object type and status are parsed
 * from strings into enums, speed is read as a float, and NameInOz copies the current name.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OZNPCController : OZNPCControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var npc = baseObject as OZNPCViewModel;
        npc.NameInOz = npc.Name;
        npc.ObjectType = DialogueLua.GetActorField(baseObject.Name, "ObjectType").AsString.ConvertStringToEnum<MMObjectType>();
        npc.ObjectStatus = DialogueLua.GetActorField(npc.Name, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
        npc.Speed = DialogueLua.GetActorField(npc.Name, "Speed").AsFloat;

    }
}

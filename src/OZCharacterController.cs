/*
 * After base setup, sets the character's IsFellow flag from the boolean IsPlayer field of the Lua
 * actor with the same name.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OZCharacterController : OZCharacterControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var ozCharacter = baseObject as OZCharacterViewModel;

        ozCharacter.IsFellow = DialogueLua.GetActorField(ozCharacter.Name, "IsPlayer").AsBool;
    }
}

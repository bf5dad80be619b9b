/*
 * Sets up the player object and handles changes to its character type and status. Setup reads the
 * character type from the Player Lua actor and the object type from the actor named after that
 * character. Published SetPlayerCharacterTypeCommand messages are routed to
 * SetPlayerCharacterType, which swaps scene characters when the type changes. Status changes and
 * type changes both publish a status-change effect aimed at this controller's gameObject.
 */
using PixelCrushers.DialogueSystem;
using System;
using UniRx;
using UnityEngine;

public class OZPlayerController : OZPlayerControllerBase
{
    public override void Setup()
    {
        base.Setup();

        this.OnEvent<SetPlayerCharacterTypeCommand>().Subscribe((a) =>
        {
            OZPlayer.Execute(a);

        }).DisposeWith(OZPlayer);
    }

    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var ozPlayer = baseObject as OZPlayerViewModel;
        // CharacterType must be set before the next line, which uses its name as the actor to read
        // ObjectType from.
        ozPlayer.CharacterType = DialogueLua.GetActorField("Player", "CharacterType").AsString.ConvertStringToEnum<OZFellowName>();
        ozPlayer.ObjectType = DialogueLua.GetActorField(ozPlayer.CharacterType.ToString(), "ObjectType").AsString.ConvertStringToEnum<MMObjectType>();
        ozPlayer.Speed = 2.9f;

        DialogueLua.SetActorField("Player", "UsedGossipAutoIndex", string.Empty);
    }

    public override void SetObjectStatusWithEffect(OZPlayerViewModel ozPlayer, ObjectStatus objectStatus)
    {
        base.SetObjectStatusWithEffect(ozPlayer, objectStatus);
        ozPlayer.ExecuteSetObjectStatus(objectStatus);

        var command = new GenerateFxToTargetCommand();
        command.name = command.fxName = "Fx_StatusChange";
        command.loopDelay = 0f;
        command.playOnAwake = true;
        command.targetObject = gameObject;
        Publish(command);
    }

    public override void SetPlayerCharacterType(OZPlayerViewModel ozPlayer, SetPlayerCharacterTypeCommand arg)
    {
        base.SetPlayerCharacterType(ozPlayer, arg);

        var curPlayerCharacterName = ozPlayer.CharacterType.ToString();

        // A swap happens only when the type really changes, the target character object exists,
        // and it differs from the current Player object. CharacterType is updated in every case.
        if (ozPlayer.CharacterType != arg.CharacterType)
        {
            var playerObject = MMTools.GetObject(MMObjectType.Character, "Player");
            var newPlayerObject = MMTools.GetObject(MMObjectType.Character, arg.CharacterType.ToString());
            if(newPlayerObject != null && playerObject != newPlayerObject)
            {
                MMTools.SwapCharacter(playerObject, newPlayerObject);
            }
        }

        ozPlayer.CharacterType = arg.CharacterType;

        var command = new GenerateFxToTargetCommand();
        command.name = command.fxName = "Fx_StatusChange";
        command.loopDelay = 0;
        command.playOnAwake = true;
        command.targetObject = gameObject;

        Publish(command);
    }
}

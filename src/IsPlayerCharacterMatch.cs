/*
 * Condition that compares the player's character type, read from the Dialogue System's Lua actor
 * table, with the enum value chosen in the inspector.
 */
using BehaviorDesigner.Runtime.Tasks;
using JetBrains.Annotations;
using PixelCrushers.DialogueSystem;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
public class IsPlayerCharacterMatch : Conditional
{

    public OZFellowName character;
    private string curPlayerCharacter;

    public override void OnStart()
    {
        base.OnStart();
         // The field is read once per task start, so a change to it while the task runs is not
         // seen until the task starts again.
         curPlayerCharacter = DialogueLua.GetActorField("Player", "CharacterType").AsString;
        
    }

    public override TaskStatus OnUpdate()
    {
        // Compares against the enum member's name from ToString, so the Lua string must match that
        // name exactly, including case.
        if (curPlayerCharacter==character.ToString())
            return TaskStatus.Success;
        else
            return TaskStatus.Failure;
    }
}

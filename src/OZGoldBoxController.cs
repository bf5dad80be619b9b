using PixelCrushers.DialogueSystem;
using UniRx;
using UnityEngine;

public class OZGoldBoxController : OZGoldBoxControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var goldBox = baseObject as OZGoldBoxViewModel;

        var actor = DialogueManager.MasterDatabase.GetActor(goldBox.Name);

        // The gold amount and status come from the actor whose name matches this box.
        goldBox.Gold = DialogueLua.GetActorField(goldBox.Name, "Gold").AsInt;
        goldBox.ObjectStatus = DialogueLua.GetActorField(goldBox.Name, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
    }
}

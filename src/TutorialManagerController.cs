/*
 * Keeps a tutorial's quest state in the Dialogue System's Lua data. SetupTutorial stores a new
 * OZTutorialInfo on the view model and marks the quest and its entry active. CompleteTutorial
 * marks both success and publishes TutorialEndEvent, and ResetTutorial clears the stored info.
 * CompleteTutorial reads CurTutorialInfo, so it needs a SetupTutorial with no ResetTutorial in
 * between; otherwise it throws on null.
 */
using PixelCrushers.DialogueSystem;
using UniRx;
using uFrame.MVVM;
using uFrame.IOC;

public class TutorialManagerController : TutorialManagerControllerBase
{
    public override void SetupTutorial(TutorialManagerViewModel tutorialManager, OZEventSerial tutorialSerial)
    {
        base.SetupTutorial(tutorialManager, tutorialSerial);

        tutorialManager.CurTutorialInfo = new OZTutorialInfo(tutorialSerial);

        // An active tutorial no longer passes CheckTutorialEventCondition, so it plays once.
        DialogueLua.SetQuestField(tutorialManager.CurTutorialInfo.MainName, "State", "active");
        // The entry field name is built from entryNum; for example, entryNum 2 gives
        // "Entry_2_State".
        DialogueLua.SetQuestField(tutorialManager.CurTutorialInfo.MainName, "Entry_" + tutorialSerial.entryNum + "_State", "active");
    }

    public override void CompleteTutorial(TutorialManagerViewModel tutorialManager)
    {
        base.CompleteTutorial(tutorialManager);

        OZTutorialInfo tutorialInfo = tutorialManager.CurTutorialInfo;
        // The entry is marked before the quest, which is the reverse of the order used in
        // SetupTutorial.
        DialogueLua.SetQuestField(tutorialInfo.MainName, "Entry_" + tutorialInfo.TutorialSerial.entryNum + "_State", "success");
        DialogueLua.SetQuestField(tutorialInfo.MainName, "State", "success");

        // The player's control and the NPCs' trigger icons come back with it.
        Publish(new TutorialEndEvent());
    }

    public override void ResetTutorial(TutorialManagerViewModel tutorialManager)
    {
        base.ResetTutorial(tutorialManager);

        tutorialManager.CurTutorialInfo = null;
    }
}

/*
 * Tracks the current multi-entry direction event and mirrors its progress into Dialogue System Lua
 * quest fields. SetupDirection starts or advances an entry and marks it active. CompleteDirection
 * marks the entry unassigned for loop-type directions and resets, or marks it success otherwise.
 * RefreshDirection rebuilds progress from the stored quest fields. The Lua variable
 * CurDirectionEvent holds the active direction's MainName and becomes empty after a reset.
 */
using PixelCrushers.DialogueSystem;

public class DirectionManagerController : DirectionManagerControllerBase
{
    public override void SetupDirection(DirectionManagerViewModel directionManager, OZEventSerial directionSerial)
    {
        base.SetupDirection(directionManager, directionSerial);

        // Entry 1 builds a fresh OZDirectionInfo. Any later entry only swaps the serial on the
        // existing info, so a non-first entry needs CurDirectionInfo to be set already.
        if (directionSerial.entryNum == 1)
        {
            directionManager.CurDirectionInfo = new OZDirectionInfo(directionSerial);
        }
        else
        {
            directionManager.CurDirectionInfo.DirectionSeirial = directionSerial;
        }

        DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "State", "active");
        // The field name is built from the entry number; for example, entryNum 3 gives
        // "Entry_3_State".
        DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "Entry_" + directionManager.CurDirectionInfo.DirectionSeirial.entryNum + "_State", "active");
        DialogueLua.SetVariable("CurDirectionEvent", directionManager.CurDirectionInfo.MainName);
    }

    public override void CompleteDirection(DirectionManagerViewModel directionManager)
    {
        base.CompleteDirection(directionManager);

        // Loop directions put both states back to unassigned so the entry can run again, then
        // reset the manager. CompletedEntryCount is not advanced for them.
        if (directionManager.CurDirectionInfo.DirectionType == OZDirectionType.Loop)
        {
            DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "State", "unassigned");
            DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "Entry_" + directionManager.CurDirectionInfo.DirectionSeirial.entryNum + "_State", "unassigned");
            directionManager.ExecuteResetDirection();
        }
        else
        {
            directionManager.CurDirectionInfo.CompletedEntryCount++;
            DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "Entry_" + directionManager.CurDirectionInfo.DirectionSeirial.entryNum + "_State", "success");

            // The whole quest becomes success only when the finished entry is the last one, for
            // example entry 4 with an EntrySize of 4. Otherwise the serial's entryNum is set back
            // to 0.
            if (directionManager.CurDirectionInfo.DirectionSeirial.entryNum == directionManager.CurDirectionInfo.EntrySize)
            {
                DialogueLua.SetQuestField(directionManager.CurDirectionInfo.MainName, "State", "success");
            }
            else
            {
                var newDirectionSerial = directionManager.CurDirectionInfo.DirectionSeirial;
                newDirectionSerial.entryNum = 0;
                directionManager.CurDirectionInfo.DirectionSeirial = newDirectionSerial;
            }
        }
    }

    public override void ResetDirection(DirectionManagerViewModel directionManager)
    {
        base.ResetDirection(directionManager);

        directionManager.CurDirectionInfo = null;
        DialogueLua.SetVariable("CurDirectionEvent", string.Empty);
    }

    public override void RefreshDirection(DirectionManagerViewModel directionManager, OZDirectionInfo ozDirectionInfo)
    {
        base.RefreshDirection(directionManager, ozDirectionInfo);

        directionManager.CurDirectionInfo = ozDirectionInfo;
        var newDirectionSerial = directionManager.CurDirectionInfo.DirectionSeirial;
        newDirectionSerial.entryNum = 0;
        directionManager.CurDirectionInfo.DirectionSeirial = newDirectionSerial;

        // Entries run from 1 to EntrySize inclusive. If entry 1 is still unassigned, the scan
        // stops at once. Otherwise each success entry adds one to CompletedEntryCount, on top of
        // any count the passed info already held; for example, states success, success, active add
        // 2.
        for (int i = 1; i <= directionManager.CurDirectionInfo.EntrySize; i++)
        {
            var stateString = DialogueLua.GetQuestField(directionManager.CurDirectionInfo.MainName, string.Concat("Entry_", i, "_State")).AsString;
            if (string.Equals(stateString, "unassigned") && i == 1){
                break;
            }

            if (string.Equals(stateString, "success")){
                directionManager.CurDirectionInfo.CompletedEntryCount++;
            }
        }

        // When IsLastEntry reports true, the direction is reset, which also empties
        // CurDirectionEvent. Otherwise its name is republished to Lua.
        if (directionManager.CurDirectionInfo.IsLastEntry())
        {
            directionManager.ExecuteResetDirection();
        }
        else
        {
            DialogueLua.SetVariable("CurDirectionEvent", directionManager.CurDirectionInfo.MainName);
        }
    }
}

/*
 * Locks level-group locations in the dialogue database during a quest and unlocks them when it
 * ends. When a quest conversation starts at the quest's first entry, every location whose name
 * contains "LevelGroup" except "LevelGroup_" plus the current level group gets IsLocked set true;
 * when a quest conversation ends on its last entry, all such locations are unlocked. The current
 * group comes from the CurLevelGroup Lua variable that LevelSceneService writes during level
 * setup.
 */
namespace OZSupurvivor
{
    using Entitas;
    using PixelCrushers.DialogueSystem;
    using System;
    using System.Linq;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine;
    public class OZPortalService : OZPortalServiceBase
    {
        /// <summary>
        /// Injected under the "GameManager" key; both filters dereference the quest manager's
        /// current quest info for every quest conversation event.
        /// </summary>
        [uFrame.IOC.Inject("GameManager")]
        public GameManagerViewModel gameMamager;

        public override void Setup()
        {
            base.Setup();
            
            this.OnEvent<ConversationEvent>()
                .Where(a => a.State == ConversationEventState.DialogueStart && a.EventType == OZEventType.Quest &&
                            gameMamager.EventManager.QuestManager.CurQuestInfo.QuestSerial.entryNum == 1)
                .Subscribe(_ =>
                {
                    SetLevelGroupLockedExceptCurLevelGroup();
                })
                .DisposeWith(this);

            this.OnEvent<ConversationEvent>()
                .Where(a => a.State == ConversationEventState.DialogueEnd && a.EventType == OZEventType.Quest &&
                            gameMamager.EventManager.QuestManager.CurQuestInfo.IsLastEntry())
                .Subscribe(_ =>
                {
                    ResetLevelGroup();
                })
                .DisposeWith(this);
        }

        private void SetLevelGroupLockedExceptCurLevelGroup()
        {
            for (int i = 0; i < DialogueManager.MasterDatabase.locations.Count; ++i)
            {
                // Example: CurLevelGroup "North" gives "LevelGroup_North", which stays as is while
                // "LevelGroup_South" is locked.
                string curLevelGroupName = "LevelGroup_" + DialogueLua.GetVariable("CurLevelGroup").AsString;
                if (DialogueManager.MasterDatabase.locations[i].Name.Contains("LevelGroup") &&
                    !string.Equals(DialogueManager.MasterDatabase.locations[i].Name, curLevelGroupName))
                {
                    DialogueLua.SetLocationField(DialogueManager.MasterDatabase.locations[i].Name, "IsLocked", true);
                }
            }
        }

        /// <summary>
        /// Unlocks every level group, including ones that were never locked.
        /// </summary>
        private void ResetLevelGroup()
        {
            for (int i = 0; i < DialogueManager.MasterDatabase.locations.Count; ++i)
            {
                if (DialogueManager.MasterDatabase.locations[i].Name.Contains("LevelGroup"))
                {
                    DialogueLua.SetLocationField(DialogueManager.MasterDatabase.locations[i].Name, "IsLocked", false);
                }
            }
        }
    }
}

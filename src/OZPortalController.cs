/*
 * Configures portal objects from Lua actor fields and decides whether a portal is locked by its
 * level group. Inner portals derive their destination levels from their own name.
 * SetIsLevelGroupLocked uses the current quest state to set IsLevelGroupLocked, and each set-up
 * portal's GameObject is added to the game manager's portal collection.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OZPortalController : OZPortalControllerBase
{
    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        var ozPortal = baseObject as OZPortalViewModel;

        var actor = DialogueManager.MasterDatabase.GetActor(ozPortal.Name);
        ozPortal.ObjectType = DialogueLua.GetActorField(ozPortal.Name, "ObjectType").AsString.ConvertStringToEnum<MMObjectType>();
        ozPortal.ObjectStatus = DialogueLua.GetActorField(ozPortal.Name, "Status").AsString.ConvertStringToEnum<ObjectStatus>();
        ozPortal.IsLocked = DialogueLua.GetActorField(baseObject.Name, "IsLocked").AsBool;

        // Any name containing "Map" makes a map portal. All other names are inner portals, which
        // resolve their next levels before the lock check runs.
        ozPortal.Type = baseObject.Name.Contains("Map") ? OZPortalType.Map : OZPortalType.Inner;
        if (ozPortal.Type == OZPortalType.Inner)
        {
            ozPortal.ExecuteSetupNextLevel();
        }

        ozPortal.ExecuteSetIsLevelGroupLocked();

        GameManager.PortalCollection.Add(go);
    }

    public override void SetupNextLevel(OZPortalViewModel ozPortal)
    {
        base.SetupNextLevel(ozPortal);
        // The first two underscore parts are dropped and each remaining part is a level key. For
        // example, "A_B_TheEastCity" gives the key TheEastCity, which matches location
        // Level_East_TheEastCity because its third part is equal. Keys with no matching location
        // are skipped.
        var splitedName = ozPortal.Name.Split('_');
        var nextLevelList = new List<string>(splitedName);
        nextLevelList.RemoveRange(0, 2);
        for (int i = 0; i < nextLevelList.Count; i++)
        {
            var levelInfo = new OZLevelInfo();
            var matchedLocation = DialogueManager.MasterDatabase.locations.Find(location =>
                                                                                location.Name.Contains("Level_") &&
                                                                                location.Name.Split('_')[2].Equals(nextLevelList[i]));
            if (matchedLocation == null)
            {
                continue;
            }
            levelInfo.LevelName = matchedLocation.Name;
            levelInfo.LevelGroup = DialogueLua.GetLocationField(levelInfo.LevelName, "LevelGroup").AsString;
            ozPortal.NextLevelCollections.Add(levelInfo);
        }
    }

    public override void SetIsLevelGroupLocked(OZPortalViewModel ozPortal)
    {
        base.SetIsLevelGroupLocked(ozPortal);

        if(ozPortal.Type == OZPortalType.Inner)
        {
            // During a quest, an inner portal unlocks as soon as any next level's group is
            // unlocked. Group "East" is read from location "LevelGroup_East". If every group is
            // locked, or there are no next levels, the portal ends up locked.
            if (GameManager.EventManager.QuestManager.IsOnQuest)
            {
                for (int i = 0; i < ozPortal.NextLevelCollections.Count; i++)
                {
                    var isLevelGroupLocked = DialogueLua.GetLocationField("LevelGroup" + "_" + ozPortal.NextLevelCollections[i].LevelGroup, "IsLocked").AsBool;

                    if (!isLevelGroupLocked)
                    {
                        ozPortal.IsLevelGroupLocked = false;
                        return;
                    }
                }

                ozPortal.IsLevelGroupLocked = true;
            }
            else
            {
                ozPortal.IsLevelGroupLocked = false;
            }
        }
        else
        {
            // During a quest, a map portal stays locked unless the quest is on its last entry.
            // Outside a quest, every portal is unlocked.
            if (GameManager.EventManager.QuestManager.IsOnQuest)
            {
                if (GameManager.EventManager.QuestManager.CurQuestInfo.IsLastEntry())
                {
                    ozPortal.IsLevelGroupLocked = false;
                }
                else
                {
                    ozPortal.IsLevelGroupLocked = true;
                }
            }
            else
            {
                ozPortal.IsLevelGroupLocked = false;
            }
        }
    }
}

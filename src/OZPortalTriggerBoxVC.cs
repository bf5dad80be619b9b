/*
 * Watches a 2D trigger under an OZPortalView and, when a collider in it gets within 0.6 units of
 * the portal while the portal and its level group are unlocked, switches level once per entry.
 * Inner portals pick a destination with GetNextLevel from Dialogue System Lua location fields and
 * publish a SceneTransitionCommand, while other types call TransitionLevelForOuterLevel.
 * _isPortalUsed, reset in OnTriggerEnter2D, gates OnTriggerStay2D.
 */
using System;

using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;

using PixelCrushers.DialogueSystem;
using UnityEngine.UI;

public class OZPortalTriggerBoxVC : OZPortalTriggerBoxVCBase
{
    const float _operatingDistance = 0.6f;

    OZPortalView _ozPortalView;
    /// <summary>
    /// Found lazily among the parents and cached after the first non-null lookup.
    /// </summary>
    public OZPortalView OZPortalView
    {
        get
        {
            if (_ozPortalView == null)
            {
                _ozPortalView = transform.GetComponentInParent<OZPortalView>();
            }

            return _ozPortalView;
        }
    }

    bool _eventCondition;
    bool _canShowTriggerIcon;
    bool _isPortalUsed;

    public override void Awake()
    {
        base.Awake();

        View = transform.GetComponentInParent<OZPortalView>();
        if (View == null)
        {
        }
    }
    
    /// <summary>
    /// Entry arms the portal only while the game status is Normal; entering in any other status
    /// counts as already used, so nothing fires until the collider leaves and re-enters in Normal
    /// status.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (MMTools.GameManager.GameStatus == GameStatus.Normal)
        {
            _isPortalUsed = false;
        }
        else
        {
            _isPortalUsed = true;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (_isPortalUsed == false && OZPortal.IsLocked == false && OZPortal.IsLevelGroupLocked == false)
        {
            // Distance is measured from the collider's parent, so the entering collider must have
            // a parent; the test is strictly below 0.6, e.g. 0.59 fires and 0.6 does not.
            float distanceBetweenPlayerAndPortal = Vector2.Distance(col.transform.parent.position, OZPortalView.transform.position);
            if (distanceBetweenPlayerAndPortal < _operatingDistance)
            {
                if (OZPortal.Type == OZPortalType.Inner)
                {
                    string nextLevelName = GetNextLevel();
                    // With no open destination this returns before setting _isPortalUsed, so the
                    // check repeats every stay frame until a level becomes available.
                    if (nextLevelName == null)
                        return;
                    TransitionLevelForInnerPortal(nextLevelName);
                }
                else
                    TransitionLevelForOuterLevel();

                _isPortalUsed = true;
            }
        }
    }


    void TransitionLevelForInnerPortal(string nextLevelName)
    {
        // The first LevelScene found supplies the name that is unloaded and passed on as
        // prevScene.
        string curSceneName = GameObject.FindObjectOfType<LevelScene>().levelName;
       
        OZPortalView.Publish(new SceneTransitionCommand()
        {
            UnloadSceneName = curSceneName,
            LoadSceneName = nextLevelName,
            LoadingType = LoadingType.Hint,
            IsFadeOut = true,
            SceneSettings = new LevelSceneSettings() { prevScene = curSceneName }
        });
    }

    string GetNextLevel()
    {
        string nextLevelName = null;

        // A single entry only needs its group unlocked; its SceneLoadCondition is not evaluated.
        if (OZPortal.NextLevelCollections.Count == 1)
        {
            var isLockedNextLevelGroup = DialogueLua.GetLocationField("LevelGroup_" + OZPortal.NextLevelCollections[0].LevelGroup.ToString(), "IsLocked");
            bool IsNextLevelGroupLocked = isLockedNextLevelGroup.AsBool;

            if (IsNextLevelGroupLocked == false)
            {
                nextLevelName = OZPortal.NextLevelCollections[0].LevelName.ToString();
            }
        }
        else
        {
            // Several entries are tried in order: the first with an unlocked group and a true Lua
            // condition wins, while a locked group ends the search; an empty list also lands here
            // and yields null.
            for (int i = 0; i < OZPortal.NextLevelCollections.Count; i++)
            {
                var isLockedNextLevelGroup = DialogueLua.GetLocationField("LevelGroup_" + OZPortal.NextLevelCollections[i].LevelGroup.ToString(), "IsLocked");
                bool IsNextLevelGroupLocked = isLockedNextLevelGroup.AsBool;

                if (IsNextLevelGroupLocked == true)
                    break;

                string nextLevelLoadCondition = DialogueLua.GetLocationField(OZPortal.NextLevelCollections[i].LevelName.ToString(), "SceneLoadCondition").AsString;

                if (Lua.IsTrue(nextLevelLoadCondition))
                {
                    nextLevelName = OZPortal.NextLevelCollections[i].LevelName.ToString();
                    break;
                }
            }
        }

        return nextLevelName;
    }

    void ShowPortalPopupForOuterPortal()
    {
        OZPortalView.Publish(new ShowOXWindowPortalCommand()
        {
            Body = OZPortal.LocalizedName,
            Footer = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GameDataEditor.GDEItemKeys.Game_LocalizedText_Local_Portal_Outer_Desc),
            OkCallback = TransitionLevelForOuterLevel
        });

    }

    void TransitionLevelForOuterLevel()
    {

    }
     
}

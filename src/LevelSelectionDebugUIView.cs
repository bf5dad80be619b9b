/*
 * Builds a debug level picker with one button for each Dialogue System location whose name
 * contains "Level_", labelled with the name's third underscore-separated segment. Clicking a
 * button publishes a SceneTransitionCommand that unloads the current LevelScene's level and loads
 * the chosen location behind a black screen, tagged "DEBUG".
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelSelectionDebugUIView : LevelSelectionDebugUIViewBase
{
    public Transform LevelBtnContainer;

    /// <summary>
    /// Searches the scene on every access, so each click finds whichever LevelScene exists at that
    /// moment.
    /// </summary>
    public LevelScene levelScene => FindObjectOfType<LevelScene>();

    protected override void Initialize()
    {
        CreateLevelBtn();
    }

    void CreateLevelBtn()
    {
        var locationList = DialogueManager.MasterDatabase.locations.FindAll(location => location.Name.Contains("Level_"));

        for (var i = 0; i < locationList.Count; i++)
        {
            var btnLevel = Instantiate(Resources.Load<GameObject>("Debug/BtnLevelSelectionDebug"));
            // Needs at least two underscores: "Level_A_3" gives "3", while "Level_3" throws
            // IndexOutOfRangeException.
            btnLevel.name = "Btn" + locationList[i].Name.Split('_')[2];
            btnLevel.transform.SetParent(LevelBtnContainer, false);

            // Copied into a loop-local so each listener captures its own name, not the shared
            // index i.
            var tmpLocationName = locationList[i].Name;
            btnLevel.transform.Find("Text").GetComponent<Text>().text = locationList[i].Name.Split('_')[2];
            btnLevel.GetComponent<Button>().onClick.AddListener(() =>
            {
                OnButtonClicked(tmpLocationName);
            });
        }
    }

    void OnButtonClicked(string nextLevelName)
    {
        Debug.Log("OnButtonClicked : " + nextLevelName);
        var currentLevelName = levelScene.levelName;

        Publish(new SceneTransitionCommand
        {
            UnloadSceneName = currentLevelName,
            LoadSceneName = nextLevelName,
            LoadingType = LoadingType.BlackScreen,
            SceneSettings = new LevelSceneSettings
            {
                prevScene = currentLevelName,
                sceneParameter = "DEBUG"
            }
        });
    }
} 

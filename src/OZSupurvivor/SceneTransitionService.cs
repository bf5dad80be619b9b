/*
 * Runs a scene swap in two stages linked by shared state. A SceneTransitionCommand starts
 * TransitionScene, which stores the command and its computed transition type, publishes level-end
 * and scene-end events around an optional fade, and asks the loader to unload the old scene. When
 * the loader reports that scene destructed, OnUnloadSceneCommandFinished clears resources for the
 * stored type, loads LoadingScene with settings naming the previous and next scenes, and clears
 * the stored command. A second command arriving before that destruct replaces the stored one, so
 * only the latest is completed.
 */
namespace OZSupurvivor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using System.Collections;
    using uFrame.Kernel;
    using uFrame.IOC;
    using UniRx;

    public class SceneTransitionService : SceneTransitionServiceBase
    {
        /// <summary>
        /// Computed when a transition starts and read when the unload finishes, to choose which
        /// resources to clear.
        /// </summary>
        private SceneTransitionType _sceneTransitionType;
        /// <summary>
        /// Non-null only between a started transition and the destruct of its unload scene; the
        /// destruct filter depends on this.
        /// </summary>
        private SceneTransitionCommand _sceneTarnsitionCommandData;

        public override void Setup()
        {
            base.Setup();
            
            this.OnEvent<SceneTransitionCommand>()
                .Subscribe(a =>
                {
                    StartCoroutine(TransitionScene(a));
                })
                .DisposeWith(this);

            // Matches only the destruct of the scene named in the pending command, so destructs of
            // other scenes are ignored.
            this.OnEvent<SceneLoaderEvent>()
                .Where(a => a.State == SceneState.Destructed && _sceneTarnsitionCommandData != null &&
                            string.Equals(a.SceneRoot.Name, _sceneTarnsitionCommandData.UnloadSceneName))
                .Subscribe(_ =>
                {
                    OnUnloadSceneCommandFinished(_sceneTarnsitionCommandData);
                })
                .DisposeWith(this);
        }

        private IEnumerator TransitionScene(SceneTransitionCommand data)
        {
            
            // Both names are required; with either missing, nothing is published and no pending
            // state is set.
            if (string.IsNullOrEmpty(data.UnloadSceneName) || string.IsNullOrEmpty(data.LoadSceneName))
            {
                yield break;
            }

            _sceneTarnsitionCommandData = data;
            _sceneTransitionType = CalculateSceneTransitionType(data.UnloadSceneName, data.LoadSceneName);
            
            {
                // Only moves where both names contain "Level_" switch status to LevelLoading;
                // QuestUIService then skips reshowing the quest UI when Normal follows
                // LevelLoading.
                if (data.UnloadSceneName.Contains("Level_") && data.LoadSceneName.Contains("Level_"))
                {
                    GameStatusChangeCommand gameStatusChangeCommand = new GameStatusChangeCommand();
                    gameStatusChangeCommand.NextStatus = GameStatus.LevelLoading;
                    this.Publish(gameStatusChangeCommand);
                }
            }

            {
                // Tests "Level" without the underscore, a looser match than the status check
                // above, so any unload name containing Level gets the level-end pair.
                if (data.UnloadSceneName.Contains("Level"))
                {
                    LevelEndReadyEvent evt = new LevelEndReadyEvent();
                    evt.State = LevelEndReadyEventState.Start;
                    this.Publish(evt);
                }
            }
            
            // literally, fade out
            {
                if (data.IsFadeOut)
                {
                    // The filter is asked to run for 1.5 seconds and the wait is 2.0, leaving a
                    // half-second margin before teardown continues.
                    CameraFilterCommand cmd = new CameraFilterCommand();
                    cmd.Color = Color.black;
                    cmd.Duration = 1.5f;
                    this.Publish(cmd);
                    
                    yield return new WaitForSeconds(2.0f);
                }
            }

            
            {
                if (data.UnloadSceneName.Contains("Level"))
                {
                    LevelEndReadyEvent evt = new LevelEndReadyEvent();
                    evt.State = LevelEndReadyEventState.End;
                    this.Publish(evt);
                }
            }
            
            {
                SceneEndReadyEvent evt = new SceneEndReadyEvent();
                this.Publish(evt);   
            }
            
            {
                // Unloading is the last step here; the transition resumes in
                // OnUnloadSceneCommandFinished once the loader reports the destruct.
                UnloadSceneCommand cmd = new UnloadSceneCommand()
                {
                    SceneName = data.UnloadSceneName
                };
                this.Publish(cmd);
            }
        }

        private void OnUnloadSceneCommandFinished(SceneTransitionCommand data)
        {
            {
                // Uses the type computed at start, so it must belong to the same transition as
                // data.
                AutoSingletonManager<ResourceManager>.Instance.ClearResources(_sceneTransitionType);
            }
            
            {
                // Always loads the intermediate LoadingScene; the real target travels as nextScene
                // in its settings.
                LoadSceneCommand cmd = new LoadSceneCommand()
                {
                    SceneName = "LoadingScene",
                };

                LoadingSceneSettings settings = new LoadingSceneSettings()
                {
                    prevScene = data.UnloadSceneName,
                    nextScene = data.LoadSceneName,
                    loadingType = data.LoadingType,
                    sceneSettings = data.SceneSettings
                };
                
                cmd.Settings = settings;
                this.Publish(cmd);
            }

            // Cleared last, so further destruct events are ignored until the next transition
            // starts.
            _sceneTarnsitionCommandData = null;
        }
        
        /// <summary>
        /// Classifies by the part after the first '_': names without '_' count as menus, names with
        /// it as game scenes. Example: "Level_Forest_A" to "Level_Forest_B" share "Forest" and give
        /// LevelToLevel; "Level_Forest_A" to "Level_Cave_A" give WorldToWorld unless either second
        /// part is "TheBattleField"; "MainMenuScene" to "Level_Forest_A" gives MenuToGame.
        /// </summary>
        private SceneTransitionType CalculateSceneTransitionType(string prevScene, string nextScene)
        {
            var splitPrevScene = prevScene.Split('_');
            var splitNextScene = nextScene.Split('_');

            if (splitPrevScene.Length > 1 && splitNextScene.Length > 1)
            {
                if (splitPrevScene[1] == splitNextScene[1])
                {
                    return SceneTransitionType.LevelToLevel;
                }
                else if (string.Equals(splitPrevScene[1], "TheBattleField") ||
                         string.Equals(splitNextScene[1], "TheBattleField"))
                {
                    return SceneTransitionType.LevelToLevel;
                }
                else
                {
                    return SceneTransitionType.WorldToWorld;
                }
            }
            else if (splitPrevScene.Length == 1 && splitNextScene.Length == 1)
            {
                return SceneTransitionType.None;
            }
            else if (splitPrevScene.Length == 1 && splitNextScene.Length > 1)
            {
                return SceneTransitionType.MenuToGame;
            }
            else if (splitPrevScene.Length > 1 && splitNextScene.Length == 1)
            {
                return SceneTransitionType.GameToMenu;
            }

            return SceneTransitionType.None;
        }
    }
}

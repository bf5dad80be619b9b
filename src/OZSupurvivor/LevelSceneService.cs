/*
 * Drives a level scene through setup and start once the scene loader and the loading screen report
 * it. A loaded scene root whose name contains "Level_" is stored, and SetupLevelScene runs as a
 * coroutine that publishes setup-phase events, writes level variables into the dialogue Lua state,
 * activates the field, places the player and runs conditional object sequences. Separately, a
 * loading-end event naming a "Level_" target starts StartLevelScene, which changes game status and
 * publishes start-ready events around a 2.8-second wait. Both coroutines read the shared
 * _levelScene, so the start path sees the right scene only if the loader event arrived first.
 */
namespace OZSupurvivor
{
	using Entitas;
	using GameDataEditor;
	using PixelCrushers.DialogueSystem;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using uFrame.IOC;
	using UniRx;
	using UnityEngine;
	public class LevelSceneService : LevelSceneServiceBase
	{
		/// <summary>
		/// Injected under the "GameManager" key; StartLevelScene reads its GameStatus to choose
		/// between moving to Normal and returning to the previous status.
		/// </summary>
		[uFrame.IOC.Inject("GameManager")]
		public GameManagerViewModel gameManager;

		private GameObject _levelField;
		/// <summary>
		/// The scene root most recently reported as loaded; every setup, placement and entrance
		/// lookup reads it, and it is replaced on each new level load.
		/// </summary>
		private LevelScene _levelScene;

		/// <summary>
		/// Starts true so the first End start-ready event after launch is flagged; it is cleared
		/// after that event and never set back to true in this class.
		/// </summary>
		private bool _isFirstLevelSincePlay = true;
		
		public override void Setup()
		{
			base.Setup();

			// Only roots whose Name contains "Level_" pass; the as cast yields null for a root
			// that is not a LevelScene.
			this.OnEvent<uFrame.Kernel.SceneLoaderEvent>()
				.Where(a => a.State == uFrame.Kernel.SceneState.Loaded && a.SceneRoot.Name.Contains("Level_"))
				.Subscribe(a =>
				{
					this.LevelSceneRootLoaded((a.SceneRoot as LevelScene));
				})
				.DisposeWith(this);

			// Keys on the target level name rather than on a scene root, so it fires independently
			// of the loader subscription above.
			this.OnEvent<LoadingEndEvent>()
				.Where(a => a.NextLevel.Contains("Level_"))
				.Subscribe(_ =>
				{
					ReadyToStartLevelScene();
				})
				.DisposeWith(this);
		}
		
		private void LevelSceneRootLoaded(LevelScene scene)
		{
			_levelScene = scene;

			StartCoroutine(SetupLevelScene());
		}

		/// <summary>
		/// Publishes SetupStart, SetupEnd and Instantiating in the same frame, then builds the
		/// level, waits two frames, and finally publishes Instantiated with the scene plus a
		/// scene-level End.
		/// </summary>
		private IEnumerator SetupLevelScene()
		{
			{
				LevelSceneSetupEvent evt = new LevelSceneSetupEvent();
				evt.State = LevelSceneSetupEventState.SetupStart;
				this.Publish(evt);
			}
			
			// Level Scene에서 level 이름을 이용해 DialogueLua 변수 설정
			// 이후에 퀘스트를 생성하는 로직이 있기 때문에 IEnumerator를 사용하지 않음
			SetDialogueVariableAboutLevel();

			{
				LevelSceneSetupEvent evt = new LevelSceneSetupEvent();
				evt.State = LevelSceneSetupEventState.SetupEnd;
				this.Publish(evt);
			}

			{
				LevelSceneSetupEvent evt = new LevelSceneSetupEvent();
				evt.State = LevelSceneSetupEventState.Instantiating;
				this.Publish(evt);
			}

			{
				_levelScene.levelField.SetActive(true);
			}

			// Scenes flagged noPlayer skip both the character-type write and the player spawn.
			if (_levelScene.noPlayer == false)
			{
				// The type is written first, so it is already in the Lua actor table when the
				// player object is created.
				SetPlayerCharacterType();
				InstantiatePlayerAtStartingPosition();
			}
			
			// optionalObject 생성
			{
				InstantiateOptionalObject();
			}
			// The two yields delay the Instantiated and End events by two frames after the objects
			// above are created.
			yield return null;
			
			yield return null;
			
			{
				LevelSceneSetupEvent evt = new LevelSceneSetupEvent();
				evt.State = LevelSceneSetupEventState.Instantiated;
				evt.LevelScene = _levelScene;

				this.Publish(evt);
				
				SceneSetupEvent evt1 = new SceneSetupEvent();
				evt1.State = SceneSetupEventState.End;
				this.Publish(evt1);
			}

		}

		/// <summary>
		/// Writes the configured character type into the Player actor's CharacterType field as the
		/// enum name; NONE or missing settings leave the existing field untouched.
		/// </summary>
		private void SetPlayerCharacterType()
		{
			if (_levelScene.Settings != null)
			{
				if(_levelScene.Settings.playerCharacterType != eCharacterType.NONE)
				{
					DialogueLua.SetActorField("Player", "CharacterType", _levelScene.Settings.playerCharacterType.ToString());
				}
			}
		}

		/// <summary>
		/// Picks the spawn spot by priority: saved position when arriving from the main menu into
		/// the saved level, then a non-zero iso position, then a named position, then an entrance.
		/// Example: prevScene not the main menu, playerIsoPosition zero and playerPosName "Gate"
		/// spawn at the position "Gate" of playerPosType.
		/// </summary>
		private void InstantiatePlayerAtStartingPosition()
		{
			// Loaded up front because the first branch compares the scene's level name with the
			// saved current level.
			GDEGame_SaveDataData saveData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData);
			if(_levelScene.Settings != null && string.Equals(_levelScene.Settings.prevScene, "MainMenuScene") &&
			   string.Equals(_levelScene.levelName, saveData.currentLevelName) )
			{
				// save data
				MMTools.CreateObject(MMObjectType.Character, "Player", saveData.playerPosition, false, ObjectDirection.LeftDown);
			}
			else if(_levelScene.Settings != null && !Equals(_levelScene.Settings.playerIsoPosition, Vector3.zero))
			{
				// 지정해줬을때
				MMTools.CreateObject(MMObjectType.Character, "Player", _levelScene.Settings.playerIsoPosition, false, ObjectDirection.LeftDown);
			}
			else if(_levelScene.Settings != null && !string.IsNullOrEmpty(_levelScene.Settings.playerPosName))
			{
				// Settings 가 null이 아니고, positionName이 있을때 PositionName을 기준으로 생성
				MMTools.CreateObject(MMObjectType.Character, "Player", _levelScene.Settings.playerPosType, _levelScene.Settings.playerPosName, false, ObjectDirection.LeftDown);
			}
			else
			{
				// 나머지
				MMTools.CreateObject(MMObjectType.Character, "Player", MMObjectType.Position_Entrance, GetValidEntranceName(), false, ObjectDirection.LeftDown);
			}
		}

		/// <summary>
		/// Runs the action sequence of each level-object setting whose key starts with this level's
		/// short name and whose Lua condition is currently true. Example: levelName
		/// "Level_A_Forest" gives "Forest", so key "Forest_Chest_1" matches and "Cave_Chest_1" does
		/// not. levelName needs at least three '_'-separated parts or the index throws.
		/// </summary>
		private void InstantiateOptionalObject()
		{
			string levelName = _levelScene.levelName.Split('_')[2];
			List<string> optionalObjectSettingDataKeyList;
			GDEDataManager.GetAllDataKeysBySchema("Game_LevelObjectSetting", out optionalObjectSettingDataKeyList);
			optionalObjectSettingDataKeyList = optionalObjectSettingDataKeyList.FindAll(key =>
			{
				string[] splitKeyValues = key.Split('_');
				return string.Equals(splitKeyValues[0], levelName);
			});

			for (int i = 0; i < optionalObjectSettingDataKeyList.Count; i++)
			{
				GDEGame_LevelObjectSettingData optionalObjectSettingData =
					AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_LevelObjectSettingData>(optionalObjectSettingDataKeyList[i]);
				// Conditions are evaluated in the Dialogue System's Lua state, so they see the
				// level variables SetDialogueVariableAboutLevel wrote earlier in setup.
				if (Lua.IsTrue(optionalObjectSettingData.condition))
				{
					DialogueManager.PlaySequence(optionalObjectSettingData.action);
				}
			}
		}

		private void ReadyToStartLevelScene()
		{
			StartCoroutine(StartLevelScene());
		}
		
		/// <summary>
		/// From the main menu the status moves to Normal; from any other status a return to the
		/// previous status is requested instead, such as after SceneTransitionService set
		/// LevelLoading for a level-to-level move.
		/// </summary>
		private IEnumerator StartLevelScene()
		{
			{
				if (gameManager.GameStatus == GameStatus.MainMenu)
				{
					GameStatusChangeCommand cmd = new GameStatusChangeCommand();
					cmd.NextStatus = GameStatus.Normal;
					this.Publish(cmd);
				}
				else
				{
					GameStatusChangeToPrevStatusCommand cmd = new GameStatusChangeToPrevStatusCommand();
					this.Publish(cmd);
				}
			}
			
			{
				LevelStartReadyEvent evt = new LevelStartReadyEvent();
				evt.State = LevelStartReadyEventState.Start;
				evt.LevelScene = _levelScene;
				this.Publish(evt);
			}
			// Start and End are 2.8 seconds apart; QuestUIService reacts only to the non-Start
			// phase, so the quest UI appears after this wait.
			yield return new WaitForSeconds(2.8f);
			{
				LevelStartReadyEvent evt = new LevelStartReadyEvent();
				evt.State = LevelStartReadyEventState.End;
				// Only the End event carries the flag; the Start event leaves it at its default
				// false.
				evt.IsFirstLevelSincePlay = _isFirstLevelSincePlay;
				this.Publish(evt);
			}

			if (_isFirstLevelSincePlay)
			{
				_isFirstLevelSincePlay = false;
			}
		}
		
		/// <summary>
		/// Writes CurLevelName, CurLevelGroup and CurWorldGroup from the scene's Name and its
		/// location fields; OZPortalService later reads CurLevelGroup to choose which level groups
		/// stay unlocked. With no scene loaded, nothing is written.
		/// </summary>
		private void SetDialogueVariableAboutLevel()
		{
			if (_levelScene == null)
			{
				return;
			}
			
			DialogueLua.SetVariable("CurLevelName", _levelScene.Name);
			DialogueLua.SetVariable("CurLevelGroup", DialogueLua.GetLocationField(_levelScene.Name, "LevelGroup").AsString);
			DialogueLua.SetVariable("CurWorldGroup", DialogueLua.GetLocationField(_levelScene.Name, "WorldGroup").AsString);
		}

		/// <summary>
		/// Builds the default name "Entrance_" plus the third part of the level name, then, when
		/// arriving from a Level scene, prefers the first child of the Entrances root whose name
		/// parts after the first two contain the previous level's third part. Example: prevScene
		/// "Level_A_Forest" and child "Entrance_X_Forest_Cave" leave [Forest, Cave], which contains
		/// "Forest", so that child is chosen.
		/// </summary>
		private string GetValidEntranceName()
		{
			string entranceName = "Entrance_" + _levelScene.levelName.Split('_')[2];
			GameObject entrancePrefab = null;

			GameObject entrancesRoot = GameObject.Find("_GameSceneRoot/Field/Positions/Entrances");
			
			if (_levelScene.Settings != null && !string.IsNullOrEmpty(_levelScene.Settings.prevScene) && _levelScene.Settings.prevScene.Contains("Level"))
			{
				for (int i = 0; i < entrancesRoot.transform.childCount; ++i)
				{
					List<string> entranceNameSplitList = entrancesRoot.transform.GetChild(i).name.Split('_').ToList();
					entranceNameSplitList.RemoveRange(0, 2);
					if (entranceNameSplitList.Contains(_levelScene.Settings.prevScene.Split('_')[2]))
					{
						entrancePrefab = entrancesRoot.transform.GetChild(i).gameObject;
						break;
					}
				}
			}

			// Without a match, the default name is looked up directly; in debug builds an entrance
			// still missing falls back to the first child of the Entrances root.
			if (entrancePrefab == null)
			{
				entrancePrefab = GameObject.Find("_GameSceneRoot/Field/Positions/Entrances/" + entranceName);

				if (Debug.isDebugBuild)
				{
					if (entrancePrefab == null && _levelScene.Settings != null && string.Equals(_levelScene.Settings.sceneParameter, "DEBUG"))
					{
						entrancePrefab = entrancesRoot.transform.GetChild(0).gameObject;
					}

					if (entrancePrefab == null)
					{
						entrancePrefab = entrancesRoot.transform.GetChild(0).gameObject;
					}
				}
			}

			// If nothing was found, the default name is returned anyway and passed on to object
			// creation as is.
			return entrancePrefab != null ? entrancePrefab.name : entranceName;
		}

		/// <summary>
		/// Rewrites the three level variables from the current scene, and does nothing while no
		/// scene is loaded.
		/// </summary>
		private void OnApplyPersistentData()
		{
			SetDialogueVariableAboutLevel();
		}
	}
}

/*
 * Sends scene-change, event and mini-game requests as published commands.
 * SequencerCommandChangeLevel and SequencerCommandStartMiniGame subscribe to a reply before
 * publishing and end only when it arrives. SequencerCommandShowEnding and
 * SequencerCommandStartEvent end as soon as they publish. The current level name comes from the
 * scene's LevelScene object, which must exist.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using System;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using System.Linq;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 맵 이동 </summary>
	/// Parameter : 이동할 맵 이름, 캐릭터 이동할 위치
	public class SequencerCommandChangeLevel : MMSequencerCommand
	{
		public SequencerCommandChangeLevel()
		{
		}
		
		public void Start()
		{
			// Only the End state of LevelStartReadyEvent ends the command; other states are
			// ignored.
			OnEvent<LevelStartReadyEvent>().Where(a => a.State == LevelStartReadyEventState.End).Subscribe(_ => {
				OnLevelChanged();
			}).DisposeWith(this);
			
			string mapName = GetParameter(0);
			string entranceName = GetParameter(1);
			
			string currentMapName = FindObjectOfType<LevelScene>().levelName;
			
			SceneTransitionCommand command = new SceneTransitionCommand();
			LevelSceneSettings levelSceneSettings = new LevelSceneSettings();
			
			command.UnloadSceneName = currentMapName;
			command.LoadSceneName = mapName;
			command.LoadingType = LoadingType.BlackScreen;
			command.IsFadeOut = true;
			command.SceneSettings = levelSceneSettings;
			
			levelSceneSettings.prevScene = currentMapName;
			// With no entrance name, the player position fields are left at their defaults.
			if(!string.IsNullOrEmpty(entranceName)) {
				levelSceneSettings.playerPosType = MMObjectType.Position_Entrance;
				levelSceneSettings.playerPosName = entranceName;
			}
			
			Publish(command);
		}
		
		void OnLevelChanged()
		{
			Stop();
		}
	}
	
	/// <summary> 엔딩으로 바로 이동 </summary>
	/// Parameter : 없음
	public class SequencerCommandShowEnding : MMSequencerCommand
	{
		public SequencerCommandShowEnding()
		{
		}
		
		public void Start()
		{
			SceneTransitionCommand command = new SceneTransitionCommand();
			string currentLevelName = FindObjectOfType<LevelScene>().levelName;
			
			command.UnloadSceneName = currentLevelName;
			command.LoadSceneName = "EndingScene";
			command.LoadingType = LoadingType.BlackScreen;
			
			Publish(command);
			
			// Ends right after publishing, without waiting for the ending scene to load.
			Stop();
		}
	}
	
	/// <summary> 이벤트 실행 </summary>
	/// Parameter : 실행할 이벤트 이름
	public class SequencerCommandStartEvent : MMSequencerCommand
	{
		public SequencerCommandStartEvent()
		{
		}

		public void Start()
		{
			string eventName = GetParameter(0);
			// A name with no valid conversation entry is skipped silently; the command stops
			// either way.
			if(DialogueManager.ConversationHasValidEntry(eventName)) {
				Publish(new StartEventCommand {
					eventName = eventName
				});
			}
			
			Stop();
		}
	}
	
	/// <summary>
	/// Carries no data; its arrival alone is what SequencerCommandStartMiniGame waits for.
	/// </summary>
	public class FinishMiniGameCommand
	{
		public FinishMiniGameCommand()
		{
		}
	}

	/// <summary> 미니게임 시작 </summary>
	/// Parameter : 없음
	public class SequencerCommandStartMiniGame : MMSequencerCommand
	{
		public SequencerCommandStartMiniGame()
		{
		}

		public void Start()
		{
			OnEvent<FinishMiniGameCommand>().Subscribe(_ => {
				FinishMiniGame();
			}).DisposeWith(this);
			
			// Change status to mini game
			var gameStatusChangeCommand = new GameStatusChangeCommand();
			gameStatusChangeCommand.NextStatus = GameStatus.MiniGame;
			Publish(gameStatusChangeCommand);
		}
		
		/// <summary>
		/// Reverts the game status only after the finish event arrives, pairing with the MiniGame
		/// status set in Start.
		/// </summary>
		void FinishMiniGame()
		{
			// Return to previous status
			Publish(new GameStatusChangeToPrevStatusCommand());
			Stop();
		}
	}
}

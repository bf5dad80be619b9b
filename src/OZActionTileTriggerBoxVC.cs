/*
 * Decides when the player stepping onto an action tile should start an event, and asks other
 * handlers to start it by publishing commands through the parent tile view. The candidate
 * conversations for the tile are looked up once in the dialogue database and cached as a
 * comma-joined list. To check whether one of them is valid, the class publishes
 * FindValidEventCommand with itself as Sender, then tests whether ValidEventInfo is non-null. When
 * the reset, conversation-end or debug events arrive, the cached validity is cleared so the next
 * entry asks again. Initialize must run before an entry can start anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using MonsterLove.StateMachine;
using static MMTools;
using PixelCrushers.DialogueSystem;

public class OZActionTileTriggerBoxVC : OZActionTileTriggerBoxVCBase, IEventTriggerBox {
	private bool _isPlayerInTriggerBox;
	private bool _isInitialized;
	private string _availableEventList;
	private bool _isHasEventChecked;
	private bool _isHasValidEventChecked;
	private OZActionTileView _ozActionTileView;

	public OZEventInfo ValidEventInfo { get; set; }

	public override void Awake() {
		base.Awake();

		// The parent view is where the other handlers are reached; every event subscription and
		// published command goes through _ozActionTileView.
		View = transform.GetComponentInParent<OZActionTileView>();
		if (View == null) {
			Debug.LogError(string.Format("Could not find OZActionTileView in parent"));
		}
		_ozActionTileView = View as OZActionTileView;
	}

    public void Initialize() {
		if (!_isInitialized) {
			SubscribeEvent();
			_isInitialized = true;
		}
	}

	/// <summary>
	/// Presence is recorded even before Initialize, so an entry made earlier is still reflected in
	/// _isPlayerInTriggerBox.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag("PlayerTriggerBox")) {
			_isPlayerInTriggerBox = true;
		}

		if (!_isInitialized) {
			return;
		}

		// An event starts only on an entry. If the player is already inside when conditions become
		// true, nothing starts until they leave and enter again.
		if (_isPlayerInTriggerBox && GameManager.GameStatus == GameStatus.Normal && HasValidEvent()) {
			StartEvent(ValidEventInfo);
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.CompareTag("PlayerTriggerBox")) {
			_isPlayerInTriggerBox = false;
		}
	}

	private void SubscribeEvent() {
		// Subscriptions are made only if the tile had candidate conversations when Initialize ran.
		// DisposeWith ties their lifetime to the view.
		if (HasEvent()) {
			_ozActionTileView.OnEvent<ResetAllDataEvent>()
						 	.Where(a => _ozActionTileView.isObjectInUse && a.State == ResetAllDataEventState.Ready)
						 	.Subscribe(_ => ResetAtEventConditionChanged() )
						 	.DisposeWith(_ozActionTileView);
						 	
			_ozActionTileView.OnEvent<ConversationEvent>()
						     .Where(a => a.State == ConversationEventState.End && _ozActionTileView.isObjectInUse && (a.EventType == OZEventType.Quest || a.EventType == OZEventType.Tutorial || string.Equals(OZActionTile.Name, DialogueLua.GetVariable("CurEventTrigger").AsString)))
						     .Subscribe(_ => ResetAtEventConditionChanged() )
						     .DisposeWith(_ozActionTileView);

			if (Debug.isDebugBuild) {
				_ozActionTileView.OnEvent<EventConditionDataChangedFromDebugEvent>()
							 .Where(_ => _ozActionTileView.isObjectInUse)
							 .Subscribe(_ => ResetAtEventConditionChanged() )
							 .DisposeWith(_ozActionTileView);
			}
		}
	}

	/// <summary>
	/// Clearing _isHasEventChecked makes the next HasEvent rebuild the candidate list from the
	/// database.
	/// </summary>
	public void Reset() {
		_isPlayerInTriggerBox = false;
		_isHasEventChecked = false;
		ResetAtEventConditionChanged();
	}

	private void ResetAtEventConditionChanged() {
		_isHasValidEventChecked = false;
		ValidEventInfo = null;
	}

	/// <summary>
	/// The list is cached. An empty string means the tile has no candidate conversations.
	/// </summary>
	private bool HasEvent() {
		if (!_isHasEventChecked) {
			_availableEventList = GetAvailableEventList();
			_isHasEventChecked = true;
		}
		return !string.IsNullOrEmpty(_availableEventList);
	}

	private bool HasValidEvent() {
		if (HasEvent()) {
			// The query is published once per cache period. Until a reset, later calls just return
			// the current ValidEventInfo.
			if (!_isHasValidEventChecked) {
				_ozActionTileView.Publish(new FindValidEventCommand { AvailableEventList = _availableEventList, Sender = this });
				_isHasValidEventChecked = true;
			}
		}
		else {
			ValidEventInfo = null;
		}

		return ValidEventInfo != null;
	}

	private string GetAvailableEventList() {
		var eventList = new List<string>();
		if (DialogueManager.MasterDatabase.GetConversation("Quest/" + OZActionTile.Name) != null) {
			eventList.Add("Quest/" + OZActionTile.Name);
		}
		if (DialogueManager.MasterDatabase.GetConversation("Tutorial/" + OZActionTile.Name) != null) {
			eventList.Add("Tutorial/" + OZActionTile.Name);
		}
		if (DialogueManager.MasterDatabase.GetConversation("Direction/" + OZActionTile.Name) != null) {
			eventList.Add("Direction/" + OZActionTile.Name);
		}

		// For tile "X" with only Quest and Direction conversations, the result is
		// "Quest/X,Direction/X". With none, it is "".
		return string.Join(",", eventList.ToArray());
	}

	private void StartEvent(OZEventInfo eventInfo) {
		_ozActionTileView.Publish(new StartEventCommand { eventInfo = eventInfo });
	}
}

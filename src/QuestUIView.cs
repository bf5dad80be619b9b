/*
 * Quest book overlay. AddQuestNode is a coroutine that sequences the view model's commands: on a
 * quest's first entry it resets the nodes and reinitializes the UI, then slides the book in and
 * draws the node, and on the last entry it plays the complete animation. It waits a fixed number
 * of seconds between steps and then publishes FinishAddQuestNodeCommand. Animator triggers are
 * reset before each new one, and the effect objects are switched on to play and off on reset.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using System.Collections;
using UnityEngine;

public class QuestUIView : QuestUIViewBase {
	private GameObject _pnlQuestNodeContainer;
	private ParticleSystem _fxClearQuest;
	private ParticleSystem _fxDisappearBook;
	/// <summary>
	/// Seconds waited after slide-in, after drawing and after the complete animation; a last entry
	/// makes AddQuestNode take 1 + 1 + 2.3 = 4.3 seconds.
	/// </summary>
	private float _timeWaitingForShow = 1f;
	private float _timeWaitingForDrawQuestNode = 1f;
	private float _timeWaitingForComplete = 2.3f;

	protected override void Awake() {
		base.Awake();

		_pnlQuestNodeContainer = uiContainer.transform.Find("PnlQuestNodeContainer").gameObject;
		_fxClearQuest = uiContainer.transform.Find("PnlBook/ImgBook/Fx_ClearQuest").GetComponent<ParticleSystem>();
		_fxDisappearBook = uiContainer.transform.Find("PnlBook/ImgBook/Fx_DisappearBook").GetComponent<ParticleSystem>();
	}
	public override void IsActiveChanged(bool active) {
		base.IsActiveChanged(active);

		if (!QuestUI.IsUFrameBindingFinished) { return; }

		if (uiContainer != null) {
			uiContainer.SetActive(active);
		}
	}
	public override void CompleteQuestUIExecuted(CompleteQuestUICommand command) {
		if (_animator != null) {
			ResetAniamtorTrigger();
			_animator.SetTrigger("Complete");
		}
	}

	public override void SlidingShowExecuted(SlidingShowCommand command) {
		// Activates the base UI if it is hidden before triggering the slide-in.
		if (!BaseUI.IsActive) {
			BaseUI.IsActive = true;
		}

		if (_animator != null) {
			ResetAniamtorTrigger();
			_animator.SetTrigger("SlidingShow");
		}
	}

	public override void ResetQuestNodeExecuted(ResetQuestNodeCommand command) {
		_fxClearQuest.gameObject.SetActive(false);
		_fxDisappearBook.gameObject.SetActive(false);
	}

	//유틸 기능 - Dialogue
	public IEnumerator AddQuestNode(EventManagerViewModel eventManager) {
		OZEventSerial eventSerial = eventManager.QuestManager.CurQuestInfo.QuestSerial;

		// entryNum 1 is a quest's first entry; with EntrySize 3, entry 1 resets and reinitializes,
		// entry 2 only slides and draws, and entry 3 also plays Complete.
		if (eventSerial.entryNum == 1) {
			QuestUI.ExecuteResetQuestNode();
			QuestUI.ExecuteInitilizeQuestUI();
		}
		QuestUI.ExecuteSlidingShow();
		yield return new WaitForSeconds(_timeWaitingForShow);

		QuestUI.ExecuteDrawQuestNode();
		yield return new WaitForSeconds(_timeWaitingForDrawQuestNode);

		//마지막 퀘스트일때 Complete Animation 재생하기
		if (eventManager.QuestManager.CurQuestInfo.QuestSerial.entryNum == eventManager.QuestManager.CurQuestInfo.EntrySize) {
			QuestUI.ExecuteCompleteQuestUI();
			yield return new WaitForSeconds(_timeWaitingForComplete);
		}

		Publish(new FinishAddQuestNodeCommand());
	}

	protected override void ResetAniamtorTrigger() {
		base.ResetAniamtorTrigger();

		_animator.ResetTrigger("Complete");
		_animator.ResetTrigger("SlidingShow");
	}

	/// <summary>
	/// Only the exact lowercase string "true" activates the container; anything else, including
	/// null or "True", deactivates it.
	/// </summary>
	public void SetQuestNodeContainerActive(string active) {
		if (string.Equals(active, "true")) {
			_pnlQuestNodeContainer.SetActive(true);
		} else {
			_pnlQuestNodeContainer.SetActive(false);
		}
	}

	public void PlayFxQuestClear() {
		_fxClearQuest.gameObject.SetActive(true);
	}

	public void PlayFxDisappearBook() {
		_fxDisappearBook.gameObject.SetActive(true);
	}
}

/*
 * Displays system messages: each ShowSystemMessageCommand event writes its text into the label
 * found in Awake and then runs ExecuteShow, while IsActiveChanged mirrors the view model's
 * activity onto the container.
 */
using TMPro;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
public class SystemMessageUIView : SystemMessageUIViewBase {
	private TextMeshProUGUI _textSystemMessage;

	protected override void Awake() {
		base.Awake();

		_textSystemMessage = uiContainer.transform.Find("PnlSystemMessage/TextMessage").GetComponent<TextMeshProUGUI>();
	}

	/// <summary>
	/// Unlike the other views here, no binding-finished check guards this toggle.
	/// </summary>
	public override void IsActiveChanged(bool active) {
		base.IsActiveChanged(active);

		if (uiContainer != null) {
			uiContainer.SetActive(active);
		}
	}

	protected override void SubscribeEvent() {
		base.SubscribeEvent();
		this.OnEvent<ShowSystemMessageCommand>().Subscribe(ShowSystemMessageHandler).DisposeWith(this);
	}

	private void ShowSystemMessageHandler(ShowSystemMessageCommand data) {
		_textSystemMessage.text = data.Message;
		ExecuteShow();
	}
}

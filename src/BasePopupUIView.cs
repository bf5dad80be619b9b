/*
 * Switches the game into Popup status when a popup opens and asks for the previous status back
 * when it closes. Popups of type OnlyUI skip both steps, and nothing happens until binding has
 * finished.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BasePopupUIView : BasePopupUIViewBase
{
    #region Overrides
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);
        if (!BasePopupUI.IsUFrameBindingFinished) return;

        if (active)
        {
            if (BasePopupUI.PopupType != PopupType.OnlyUI)
            {
                var cmdGameStatusChange = new GameStatusChangeCommand();
                cmdGameStatusChange.NextStatus = GameStatus.Popup;
                Publish(cmdGameStatusChange);
            }
        }
        else
        {
            if (BasePopupUI.PopupType != PopupType.OnlyUI)
            {
                // 이전 팝업 타입으로 돌려주어야한다!!!!
                var cmdGameStatusChangeToPrevStatus = new GameStatusChangeToPrevStatusCommand();
                // Passes the popup type with the request, so the status being left can be matched
                // to it.
                cmdGameStatusChangeToPrevStatus.PrevPopupType = BasePopupUI.PopupType;
                Publish(cmdGameStatusChangeToPrevStatus);
            }
        }
    }
    #endregion
}

/*
 * Shows or hides the submenu's UI container along with the view model's IsActive, but only after
 * uFrame binding has finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubMainMenuScreenView : SubMainMenuScreenViewBase
{
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        if (!SubMainMenuScreen.IsUFrameBindingFinished) { return; }

        if (uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }
}

/*
 * Shows or hides the debug button container by flipping its active state on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DebugUIRootView : DebugUIRootViewBase
{
    #region Properties
    public GameObject DebugBtnContainer;
    #endregion

    #region Buttons

    public void OnToggleDebugBtnContainer()
    {
        DebugBtnContainer.SetActive(!DebugBtnContainer.activeSelf);
    }
    #endregion
}

/*
 * Initializes the HUD debug panel through the base controller only and adds nothing else.
 */
using UnityEngine;

public class HudDebugUIController : HudDebugUIControllerBase
{
    public override void InitializeHudDebugUI(HudDebugUIViewModel viewModel)
    {
        base.InitializeHudDebugUI(viewModel);
    }
}

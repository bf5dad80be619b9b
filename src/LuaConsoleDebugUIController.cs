/*
 * Initializes the Lua console debug panel by deferring to the base controller and adds no behavior
 * of its own.
 */
using PixelCrushers.DialogueSystem;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

using TMPro;

public class LuaConsoleDebugUIController : LuaConsoleDebugUIControllerBase
{
    public override void InitializeLuaConsoleDebugUI(LuaConsoleDebugUIViewModel viewModel)
    {
        base.InitializeLuaConsoleDebugUI(viewModel);
    }
}

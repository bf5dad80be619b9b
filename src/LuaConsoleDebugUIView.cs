using System;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using uFrame.MVVM.Bindings;

/// <summary>
/// Debug console that runs a line of Lua in the dialogue system's Lua environment and shows what
/// it returns.
/// </summary>
public class LuaConsoleDebugUIView : LuaConsoleDebugUIViewBase
{
    #region Property
    public InputField inputLua;
    public Button btnRun;
    public Text textResult;
    #endregion

    #region Overrides
    public override void Bind()
    {
        base.Bind();

        // Ending the edit (Enter) runs the line and clears the field, so a following click on the
        // run button finds it empty and does nothing; the button alone runs what was typed.
        inputLua.onEndEdit.AddListener(OnInputLuaEndEdit);
        this.BindButtonToHandler(btnRun, OnRunBtnClick);
    }
    #endregion

    #region Private
    private void OnInputLuaEndEdit(string line)
    {
        RunLine(line);
    }

    private void OnRunBtnClick()
    {
        RunLine(inputLua.text);
    }

    /// <summary>
    /// An empty or blank line changes nothing, not even the shown result. Otherwise the line runs
    /// once and its value, or the Lua error, replaces the result text.
    /// </summary>
    private void RunLine(string line)
    {
        if (string.IsNullOrWhiteSpace(line)) return;

        inputLua.text = string.Empty;
        try
        {
            // Without an explicit return, a bare expression such as 1 + 2 is tried as one first;
            // statements that can't be returned run as they are.
            var code = line.Trim();
            Lua.Result result;
            try { result = code.StartsWith("return ") ? Lua.Run(code, false, true) : Lua.Run("return " + code, false, true); }
            catch (MoonSharp.Interpreter.SyntaxErrorException) { result = Lua.Run(code, false, true); }
            textResult.text = result.AsString;
        }
        catch (Exception e)
        {
            var lua = e as MoonSharp.Interpreter.InterpreterException;
            textResult.text = "Error : " + (lua != null && !string.IsNullOrEmpty(lua.DecoratedMessage) ? lua.DecoratedMessage : e.Message);
        }

        // The line may have changed dialogue variables that event conditions read.
        Publish(new EventConditionDataChangedFromDebugEvent());
    }
    #endregion
}

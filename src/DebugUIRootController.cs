/*
 * Marks the matching debug panel active each time a debug tab is selected, after the base handling
 * runs. Each Select method looks in the root's Collections for the first entry whose runtime type
 * is exactly that panel's view model type and sets IsActive on it. When no such entry exists,
 * nothing changes.
 */
using System.Linq;

public class DebugUIRootController : DebugUIRootControllerBase
{
    public override void SelectDialogue(DebugUIRootViewModel viewModel)
    {
        base.SelectDialogue(viewModel);

        // GetType() == typeof(...) matches only the exact type, so a subclass of the panel type is
        // not found. If several entries match, only the first is activated.
        BaseDebugUIViewModel baseDebugUI = viewModel.Collections.FirstOrDefault(a => a.GetType() == typeof(DialogueDebugUIViewModel));
        // The cast below cannot fail, because the runtime type was already matched exactly.
        if (baseDebugUI != null)
        {
            (baseDebugUI as DialogueDebugUIViewModel).IsActive = true;
        }
    }

    public override void SelectDashBoard(DebugUIRootViewModel viewModel)
    {
        base.SelectDashBoard(viewModel);

        BaseDebugUIViewModel baseDebugUI = viewModel.Collections.FirstOrDefault(a => a.GetType() == typeof(DashBoardDebugUIViewModel));
        if (baseDebugUI != null)
        {
            (baseDebugUI as DashBoardDebugUIViewModel).IsActive = true;
        }
    }

    public override void SelectData(DebugUIRootViewModel viewModel)
    {
        base.SelectData(viewModel);

        BaseDebugUIViewModel baseDebugUI = viewModel.Collections.FirstOrDefault(a => a.GetType() == typeof(DataDebugUIViewModel));
        if (baseDebugUI != null)
        {
            (baseDebugUI as DataDebugUIViewModel).IsActive = true;
        }
    }

    public override void SelectLuaConsole(DebugUIRootViewModel viewModel)
    {
        base.SelectLuaConsole(viewModel);

        BaseDebugUIViewModel baseDebugUI = viewModel.Collections.FirstOrDefault(a => a.GetType() == typeof(LuaConsoleDebugUIViewModel));
        if (baseDebugUI != null)
        {
            (baseDebugUI as LuaConsoleDebugUIViewModel).IsActive = true;
        }
    }

    public override void SelectLevelSelection(DebugUIRootViewModel viewModel)
    {
        base.SelectLevelSelection(viewModel);

        BaseDebugUIViewModel baseDebugUI = viewModel.Collections.FirstOrDefault(a => a.GetType() == typeof(LevelSelectionDebugUIViewModel));
        if (baseDebugUI != null)
        {
            (baseDebugUI as LevelSelectionDebugUIViewModel).IsActive = true;
        }
    }
}

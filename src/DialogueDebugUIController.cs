/*
 * Defers dialogue debug panel initialization and closing to the base controller and adds no
 * behavior of its own.
 */
using PixelCrushers.DialogueSystem;

public class DialogueDebugUIController : DialogueDebugUIControllerBase
{
    public override void InitializeDialogueDebugUI(DialogueDebugUIViewModel viewModel)
    {
        base.InitializeDialogueDebugUI(viewModel);
    }

    public override void Close(BaseUIViewModel viewModel)
    {
        base.Close(viewModel);
    }
}

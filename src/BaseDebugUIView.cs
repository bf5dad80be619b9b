/*
 * Shows or hides the UI container to match the IsActive value.
 */
using uFrame.MVVM;

public class BaseDebugUIView : BaseDebugUIViewBase
{
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        uiContainer.SetActive(active);
    }
}

using System.Collections;
using uFrame.Kernel;
using UnityEngine;

/// <summary>
/// A shown system message closes itself after its Duration (DefaultDuration when the view sets
/// none). The wait is in real time, so a message shown from the pause menu (time scale 0) closes
/// too; showing it again restarts the wait.
/// </summary>
public class SystemMessageUIController : SystemMessageUIControllerBase
{
    public const float DefaultDuration = 2f;

    private Coroutine _closeCoroutine;

    public override void Show(BaseUIViewModel viewModel)
    {
        base.Show(viewModel);
        var systemMessageUI = viewModel as SystemMessageUIViewModel;
        if (systemMessageUI == null || uFrameKernel.Instance == null) return;
        if (_closeCoroutine != null) uFrameKernel.Instance.StopCoroutine(_closeCoroutine);
        _closeCoroutine = uFrameKernel.Instance.StartCoroutine(CloseAfterDuration(systemMessageUI));
    }

    private IEnumerator CloseAfterDuration(SystemMessageUIViewModel systemMessageUI)
    {
        yield return new WaitForSecondsRealtime(systemMessageUI.Duration > 0 ? systemMessageUI.Duration : DefaultDuration);
        _closeCoroutine = null;
        if (systemMessageUI.IsActive) systemMessageUI.ExecuteClose();
    }
}

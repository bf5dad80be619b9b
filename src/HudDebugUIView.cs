/*
 * Shows a debug overlay: on each enable it starts a once-per-second frame-rate readout and fills
 * the version and mode labels once, and on disable it stops the readout coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HudDebugUIView : HudDebugUIViewBase
{
    public Text textFPS;
    public Text textMode;
    public Text textVersion;
    
    protected override void OnEnable()
    {
        base.OnEnable();

        StartCoroutine(this.ShowFPS());

        SetVerstion();
        SetIsTestMode();
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Stops the FPS loop, so a later enable starts one fresh loop instead of running a second
        // one beside it.
        StopAllCoroutines();
    }

    private IEnumerator ShowFPS()
    {
        float prevFPS = 0f;
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // The shown value is the number of frames since the previous tick; for example,
            // frameCount 1200 then 1260 prints 60.0. The first tick counts every frame since
            // startup, because prevFPS starts at 0.
            textFPS.text = string.Format("FPS : {0:0.0}", Time.frameCount - prevFPS);

            prevFPS = Time.frameCount;
        }
    }

    private void SetVerstion()
    {
        textVersion.text = string.Format("v{0}", "1.3.2");
    }


    private void SetIsTestMode()
    {
        textMode.text = "Mode : Play";
    }
}

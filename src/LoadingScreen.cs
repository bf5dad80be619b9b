/*
 * Unity component exposing a progress slider and message text, logging a line when the uFrame
 * kernel reports it has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : uFrame.Kernel.uFrameComponent
{
	public Slider ProgressSlider;
	public Text ProgressMessage;

    public override void KernelLoaded()
    {
        base.KernelLoaded();
		Debug.Log("KernelLoaded!");
    }
}

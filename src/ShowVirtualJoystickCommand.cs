using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Shows the HUD's virtual joystick; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class ShowVirtualJoystickCommand : ViewModelCommand
{
}

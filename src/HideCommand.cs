using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Starts hiding a BaseUI; the view sets Sender to its model before sending it.
/// </summary>
[Serializable]
[uFrameCommand]
public class HideCommand : ViewModelCommand
{
}

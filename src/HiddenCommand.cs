using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Tells a BaseUI that it has finished hiding; Sender is the hidden model.
/// </summary>
[Serializable]
[uFrameCommand]
public class HiddenCommand : ViewModelCommand
{
}

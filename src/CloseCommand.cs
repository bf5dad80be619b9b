using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Closes a BaseUI; Sender is the model being closed.
/// </summary>
[Serializable]
[uFrameCommand]
public class CloseCommand : ViewModelCommand
{
}

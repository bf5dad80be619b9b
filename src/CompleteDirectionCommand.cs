using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Completes the current entry of the current direction.
/// </summary>
[Serializable]
[uFrameCommand]
public class CompleteDirectionCommand : ViewModelCommand
{
}

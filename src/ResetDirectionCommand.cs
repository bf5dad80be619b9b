using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears the current direction.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetDirectionCommand : ViewModelCommand
{
}

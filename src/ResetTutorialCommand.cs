using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears the current tutorial.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetTutorialCommand : ViewModelCommand
{
}

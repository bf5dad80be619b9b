using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Completes the current tutorial.
/// </summary>
[Serializable]
[uFrameCommand]
public class CompleteTutorialCommand : ViewModelCommand
{
}

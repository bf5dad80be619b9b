using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears the current event, resetting the sub-manager of its type when it has ended.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetEventDataCommand : ViewModelCommand
{
}

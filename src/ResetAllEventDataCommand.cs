using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Resets the current event and the quest, tutorial and direction managers.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetAllEventDataCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears the current quest.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetQuestCommand : ViewModelCommand
{
}

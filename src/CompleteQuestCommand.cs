using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Completes the current entry of the current quest.
/// </summary>
[Serializable]
[uFrameCommand]
public class CompleteQuestCommand : ViewModelCommand
{
}

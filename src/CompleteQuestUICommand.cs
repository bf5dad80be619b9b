using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Marks the current quest as completed in the quest UI; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class CompleteQuestUICommand : ViewModelCommand
{
}

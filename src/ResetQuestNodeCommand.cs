using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears the quest nodes of the quest UI; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetQuestNodeCommand : ViewModelCommand
{
}

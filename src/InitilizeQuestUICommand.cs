using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Initializes the quest UI (the name keeps the generated spelling); carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class InitilizeQuestUICommand : ViewModelCommand
{
}

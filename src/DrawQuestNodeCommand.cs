using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Draws the quest nodes of the quest UI; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class DrawQuestNodeCommand : ViewModelCommand
{
}

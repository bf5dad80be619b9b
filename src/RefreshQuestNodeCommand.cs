using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Rebuilds the quest nodes of the quest UI from the current quest state.
/// </summary>
[Serializable]
[uFrameCommand]
public class RefreshQuestNodeCommand : ViewModelCommand
{
}

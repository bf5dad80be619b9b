using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Debug UI root: opens the level selection page; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectLevelSelectionCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Debug UI root: opens the dialogue page; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectDialogueCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Shows the quest UI with its sliding animation; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SlidingShowCommand : ViewModelCommand
{
}

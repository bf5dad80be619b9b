using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Debug UI root: opens the data page; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectDataCommand : ViewModelCommand
{
}

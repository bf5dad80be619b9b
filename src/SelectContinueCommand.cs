using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Menu screen: Continue was picked; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectContinueCommand : ViewModelCommand
{
}

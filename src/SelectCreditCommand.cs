using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Menu screen: Credit was picked; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectCreditCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Menu screen: New Game was picked; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectNewGameCommand : ViewModelCommand
{
}

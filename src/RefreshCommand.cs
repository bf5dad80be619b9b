using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Asks a field object to refresh itself from its data; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class RefreshCommand : ViewModelCommand
{
}

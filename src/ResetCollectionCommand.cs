using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Empties the game manager's character, item and portal collections.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetCollectionCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Reads whether a portal's level group is locked; carries only Sender, the portal.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetIsLevelGroupLockedCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Fills a portal's next level list; carries only Sender, the portal.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetupNextLevelCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Clears one game message piece so it can be reused; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class ResetGameMessagePieceCommand : ViewModelCommand
{
}

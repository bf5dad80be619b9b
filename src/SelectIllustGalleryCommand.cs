using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Menu screen: the illustration gallery was picked; carries only Sender.
/// </summary>
[Serializable]
[uFrameCommand]
public class SelectIllustGalleryCommand : ViewModelCommand
{
}

/*
 * Serializable uFrame view-model command with no fields of its own; its type alone is the message.
 */
using UnityEngine;
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UniRx.Async;
using uFrame.Attributes;

[Serializable]
[uFrameCommand]
public class ReloadStatusUICommand : ViewModelCommand
{
}

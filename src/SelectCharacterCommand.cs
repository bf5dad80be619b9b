/*
 * Serializable uFrame view-model command whose single int payload, Argument, lives in a private
 * field that Unity serializes.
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
public class SelectCharacterCommand : ViewModelCommand
{
	[SerializeField]
    private int _Argument;
    public int Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

/*
 * Serializable uFrame view-model command whose single string payload, Argument, lives in a private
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
public class ChangeEquipStateCommand : ViewModelCommand
{
	[SerializeField]
    private string _Argument;
    public string Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

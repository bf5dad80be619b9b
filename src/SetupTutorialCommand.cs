using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Starts the tutorial named by the serial in Argument.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetupTutorialCommand : ViewModelCommand
{
    [SerializeField]
    private OZEventSerial _Argument;

    public OZEventSerial Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

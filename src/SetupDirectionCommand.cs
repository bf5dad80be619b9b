using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Starts the direction entry named by the serial in Argument.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetupDirectionCommand : ViewModelCommand
{
    [SerializeField]
    private OZEventSerial _Argument;

    public OZEventSerial Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

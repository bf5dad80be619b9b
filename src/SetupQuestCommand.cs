using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Starts the quest entry named by the serial in Argument.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetupQuestCommand : ViewModelCommand
{
    [SerializeField]
    private OZEventSerial _Argument;

    public OZEventSerial Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

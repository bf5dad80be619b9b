using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Makes the event info in Argument the current event.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetupEventDataCommand : ViewModelCommand
{
    [SerializeField]
    private OZEventInfo _Argument;

    public OZEventInfo Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

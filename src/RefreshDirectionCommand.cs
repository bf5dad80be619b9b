using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Makes the direction info in Argument current and rebuilds its progress from the dialogue data.
/// </summary>
[Serializable]
[uFrameCommand]
public class RefreshDirectionCommand : ViewModelCommand
{
    [SerializeField]
    private OZDirectionInfo _Argument;

    public OZDirectionInfo Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Sets the player's ObjectStatus to Argument and plays the status change effect.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetObjectStatusWithEffectCommand : ViewModelCommand
{
    [SerializeField]
    private ObjectStatus _Argument;

    public ObjectStatus Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Sets the ObjectStatus of a field object to Argument.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetObjectStatusCommand : ViewModelCommand
{
    [SerializeField]
    private ObjectStatus _Argument;

    public ObjectStatus Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

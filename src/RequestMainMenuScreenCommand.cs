using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Asks the main menu root to show the screen whose view model type is Argument.
/// </summary>
[Serializable]
[uFrameCommand]
public class RequestMainMenuScreenCommand : ViewModelCommand
{
    [SerializeField]
    private Type _Argument;

    public Type Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Checks the quest achievements against the count in Argument and unlocks those reached.
/// </summary>
[Serializable]
[uFrameCommand]
public class CheckAndUnlockQuestAchievementCommand : ViewModelCommand
{
    [SerializeField]
    private int _Argument;

    public int Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

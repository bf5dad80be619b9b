using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Makes the quest info in Argument current and rebuilds its progress from the dialogue data.
/// </summary>
[Serializable]
[uFrameCommand]
public class RefreshQuestCommand : ViewModelCommand
{
    [SerializeField]
    private OZQuestInfo _Argument;

    public OZQuestInfo Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

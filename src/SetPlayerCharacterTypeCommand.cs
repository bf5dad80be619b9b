using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Changes the player to the character in CharacterType; also published on the kernel.
/// </summary>
[Serializable]
[uFrameCommand]
public class SetPlayerCharacterTypeCommand : ViewModelCommand
{
    [SerializeField]
    private OZFellowName _CharacterType;

    public OZFellowName CharacterType
    {
        get { return _CharacterType; }
        set { _CharacterType = value; }
    }
}

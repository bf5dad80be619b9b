using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Loads the saved quest data of the quest manager.
/// </summary>
[Serializable]
[uFrameCommand]
public class LoadQuestDataCommand : ViewModelCommand
{
}

using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Resets the event data, then sets up each of EventInfo, QuestInfo and DirectionInfo that is not null; also published on the kernel.
/// </summary>
[Serializable]
[uFrameCommand]
public class RefreshAllEventDataCommand : ViewModelCommand
{
    [SerializeField]
    private OZEventInfo _EventInfo;

    [SerializeField]
    private OZQuestInfo _QuestInfo;

    [SerializeField]
    private OZDirectionInfo _DirectionInfo;

    public OZEventInfo EventInfo
    {
        get { return _EventInfo; }
        set { _EventInfo = value; }
    }

    public OZQuestInfo QuestInfo
    {
        get { return _QuestInfo; }
        set { _QuestInfo = value; }
    }

    public OZDirectionInfo DirectionInfo
    {
        get { return _DirectionInfo; }
        set { _DirectionInfo = value; }
    }
}

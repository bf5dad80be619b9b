/// <summary>
/// Kind of a story event, parsed by name from the "Type/Trigger" event strings of the dialogue
/// data. None is first, so a default OZEventType means no event.
/// </summary>
public enum OZEventType
{
    None,
    Quest,
    Tutorial,
    Direction,
    Gallery,
    GossipTouch,
    GossipTouchPlayer
}

/// <summary>
/// How a popup is shown while the game is in the Popup status. None is first, so a default
/// OZPopupType means no popup. An OnlyUI popup leaves the game status alone (BasePopupUIView).
/// </summary>
public enum OZPopupType
{
    None,
    OnScreen,
    NewScreen,
    OnlyUI
}

/// <summary>
/// How the entries of a quest are completed, parsed by name from the quest's "QuestType" field.
/// </summary>
public enum OZQuestType
{
    Linear,
    Parallel,
    Optional
}

/// <summary>
/// How the entries of a direction are completed, parsed by name from the quest's "DirectionType"
/// field. A Loop direction starts again from its first entry when completed.
/// </summary>
public enum OZDirectionType
{
    Linear,
    Parallel,
    Optional,
    Loop
}

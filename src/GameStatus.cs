/*
 * Shared enums for game states, buffs, message kinds, push/pop changes and conversation phases,
 * plus two event structs carrying a target object or a scene transition type.
 */
using UnityEngine;

public enum GameStatus
{
    /// <summary>
    /// None is zero, so it is the default GameStatus value.
    /// </summary>
    None,

    MainMenu,
    Normal,
    Event,
    Popup,
    MiniGame,
    LevelLoading,
    GameToMainMenu
}

public enum BuffType
{
    NoBuff,
    MoveSpeed,
    AdvMoveSpeed,
    GalleryNavigator,
    StoneNavigator,
    EventNavigator,
    WorldPortal
}

public enum GameMessageType
{
    Normal,
    Friend,
    Status,
    WorldGroup,
    GameData
}

public enum GameStatusChangeType
{
    Push,
    Pop
}

public enum ConversationEventState
{
    Start,
    DialogueStart,
    DialogueEnd,
    Cancel,
    End,
    PostEnd
}
public struct ClosestTargetInTriggerBoxChangedEvent
{
    public GameObject target;
}


public struct ClearResourceEvent
{
    public SceneTransitionType sceneTransitionType;
}

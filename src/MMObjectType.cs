/// <summary>
/// Kinds of field object, and of the positions they are placed at, as the dialogue database's
/// actors name them in their "ObjectType" field.
/// </summary>
public enum MMObjectType
{
    None,
    Character,
    Item,
    Portal,
    Tile,
    Trigger,
    Tutorial,
    Setting,
    Dummy,
    Position,
    Position_Entrance,
    Position_QuestCancel
}

/// <summary>
/// The eight facings by index: 1 to 3 face left, 5 to 7 mirror them to the right (8 - index).
/// Default leaves an object's facing as it is.
/// </summary>
public enum ObjectDirection
{
    Down,
    LeftDown,
    Left,
    LeftUp,
    Up,
    RightUp,
    Right,
    RightDown,
    Default
}

/// <summary>How many facings a character's animations have.</summary>
public enum MMDirectionType
{
    Two,
    Four,
    Eight
}

/// <summary>An object's status, named in the actor's "Status" field (Status_0 is the first).</summary>
public enum ObjectStatus
{
    None,
    Status_0,
    Status_1,
    Status_2,
    Status_3,
    Status_4,
    Status_5
}

/// <summary>The playable characters, as the Player actor's "CharacterType" field names them.</summary>
public enum OZFellowName
{
    Dorothy,
    Scarecrow,
    Tinwoodman,
    Lion
}

/// <summary>A character a level's settings may switch the player to; NONE keeps the current one.</summary>
public enum eCharacterType
{
    NONE,
    Dorothy,
    Scarecrow,
    Tinwoodman,
    Lion
}

/// <summary>Who speaks an ambient gossip bark: the first part of its "Type_Actor_Index" name.</summary>
public enum OZGossipType
{
    NPC,
    Player
}

/// <summary>A level's own name: the third part of its scene name ("Level_East_TheEastCity").</summary>
public enum OZLevelName
{
    TheEastCity,
    YellowBrickRoad
}

/// <summary>A level's world: the second part of its scene name.</summary>
public enum OZWorldGroup
{
    East
}

/// <summary>The group of levels a location belongs to (its "LevelGroup" field), locked together while a quest runs.</summary>
public enum OZLevelGroup
{
    EastCity,
    YellowBrickRoad
}

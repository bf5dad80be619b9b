/// <summary>
/// What the loading scene shows during a scene transition.
/// </summary>
public enum LoadingType
{
    BlackScreen,
    Hint
}

/// <summary>
/// Kind of a scene transition, picked from the names of the unloaded and loaded scenes. None is
/// first, so a default SceneTransitionType means no transition.
/// </summary>
public enum SceneTransitionType
{
    None,
    InitToGame,
    MenuToGame,
    GameToMenu,
    LevelToLevel,
    WorldToWorld
}

using UnityEngine;

/// <summary>
/// The root of a Level_* scene: the level's name, its field folder and whether it spawns the
/// player. Its settings come from the transition that loaded it.
/// </summary>
public class LevelScene : uFrame.Kernel.Scene
{
    public string levelName;
    public GameObject levelField;
    public bool noPlayer;

    public virtual LevelSceneSettings Settings
    {
        get { return _SettingsObject as LevelSceneSettings; }
        set { _SettingsObject = value; }
    }
}

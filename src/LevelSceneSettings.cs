using UnityEngine;

/// <summary>
/// Where the player appears in a level: at a named position of a type, at an iso position, or
/// (neither set) at the saved or default entrance; and which scene led here.
/// </summary>
public class LevelSceneSettings : uFrame.Kernel.ISceneSettings
{
    public string prevScene;
    public MMObjectType playerPosType;
    public string playerPosName;
    public Vector3 playerIsoPosition;
    public eCharacterType playerCharacterType;
    public string sceneParameter;
}

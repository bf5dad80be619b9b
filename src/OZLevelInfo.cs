/*
 * Parses a level name of at least three underscore-separated parts, ignoring the first: the third
 * sets LevelName and the second sets WorldGroup, each only if it exactly names a member of its
 * enum, then LevelGroup is read from the location field of LevelName. The parameterless
 * constructor leaves every property at its default.
 */
using System;
using PixelCrushers.DialogueSystem;

public class OZLevelInfo : OZLevelInfoBase
{
    #region 생성자 & 소멸자
    /// <summary>
    /// 레벨 인포를 초기화 합니다.
    /// </summary>
    public OZLevelInfo()
    {
    }
    
    /// <summary>
    /// 레벨 인포를 생성합니다.
    /// </summary>
    public OZLevelInfo(string levelName)
    {
        string[] nameArray = levelName.Split(new char[]{'_'});
        
        // Set - LevelName
        if (Enum.IsDefined(typeof(OZLevelName), nameArray[2]))
        {
            LevelName = nameArray[2];
        }
        
        // Set - WorldGroup
        if (Enum.IsDefined(typeof(OZWorldGroup), nameArray[1]))
        {
            WorldGroup = nameArray[1];
        }
        
        // Set - LevelGroup
        string plainText = DialogueLua.GetLocationField(LevelName.ToString(), "LevelGroup").AsString;
        
        if (Enum.IsDefined(typeof(OZLevelGroup), plainText))
        {
            LevelGroup = plainText;
        }
    }
    #endregion // 생성자 & 소멸자
}

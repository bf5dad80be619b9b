using System;

public class OZTutorialInfo : OZTutorialInfoBase
{
    #region 생성자 & 소멸자
    /// <summary>
    /// 튜토리얼 인포를 생성합니다. (TutorialName = Tutorial_1_1)
    /// </summary>
    public OZTutorialInfo(string tutorialName)
    {
        // Expects three parts, e.g. "Tutorial_1_1"; fewer parts throws IndexOutOfRangeException.
        string[] nameArray = tutorialName.Split(new char[]{'_'});
        
        MainName = nameArray[0] + "_" + nameArray[1];
        TutorialSerial = new OZEventSerial(int.Parse(nameArray[1]), int.Parse(nameArray[2]));
    }
    
    /// <summary>
    /// 튜토리얼 인포를 생성합니다. (TutorialSerial = Tutorial_1)
    /// </summary>
    public OZTutorialInfo(OZEventSerial tutorialSerial)
    {
        TutorialSerial = tutorialSerial;
        // Only MainName is set here, e.g. "Tutorial_1" for eventNum 1.
        MainName = "Tutorial_" + tutorialSerial.eventNum;
    }
    #endregion // 생성자 & 소멸자
}

/*
 * Splits an "EventType/Trigger" string on '/' into EventType and Trigger, ignoring parts past the
 * second, and builds Title from the same pair, except that every Gallery event shares the title
 * "Gallery/Gallery".
 */
using System;

public class OZEventInfo : OZEventInfoBase
{
    #region 생성자 & 소멸자
    /// <summary>
    /// 이벤트 인포를 생성합니다.
    /// </summary>
    public OZEventInfo(string eventInfo)
    {
        string[] nameArray = eventInfo.Split(new char[]{'/'});
        
        EventType = MMTools.ConvertStringToEnum<OZEventType> (nameArray[0]);
        Trigger = nameArray[1];
        
        if (EventType == OZEventType.Gallery)
        {
            Title = "Gallery/Gallery";
        }
        else
        {
            Title = EventType.ToString() + "/" + Trigger;
        }
    }
    #endregion // 생성자 & 소멸자
}

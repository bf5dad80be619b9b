/// <summary>
/// Asks the event manager service to start an event: by eventName if it is set, else eventInfo.
/// </summary>
public class StartEventCommand
{
    private string _eventName;

    public string eventName
    {
        get { return _eventName; }
        set { _eventName = value; }
    }

    private OZEventInfo _eventInfo;

    public OZEventInfo eventInfo
    {
        get { return _eventInfo; }
        set { _eventInfo = value; }
    }
}

/// <summary>
/// The root of EndingScene. Its settings name the quest that led to the ending; EndingUIView plays
/// the ending and reports the scene set up.
/// </summary>
public class EndingScene : uFrame.Kernel.Scene
{
    public virtual EndingSceneSettings Settings
    {
        get { return _SettingsObject as EndingSceneSettings; }
        set { _SettingsObject = value; }
    }
}

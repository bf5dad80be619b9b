using uFrame.Kernel;

/// <summary>
/// Settings passed to the ending scene: the main name of the quest that led to the ending.
/// </summary>
public class EndingSceneSettings : ISceneSettings
{
    public string endingTitle;
}

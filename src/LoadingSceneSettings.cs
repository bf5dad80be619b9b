/// <summary>What LoadingScene loads next, from which scene, how it looks, and the next scene's own settings.</summary>
public class LoadingSceneSettings : uFrame.Kernel.ISceneSettings
{
    public string prevScene;
    public string nextScene;
    public LoadingType loadingType;
    public uFrame.Kernel.ISceneSettings sceneSettings;
}

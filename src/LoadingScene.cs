/// <summary>
/// The root of LoadingScene, which stands between two scenes. Its settings, given by
/// SceneTransitionService, say what to load next and how the loading screen looks;
/// LoadingSceneLoader does the loading.
/// </summary>
public class LoadingScene : uFrame.Kernel.Scene
{
    public virtual LoadingSceneSettings Settings
    {
        get { return _SettingsObject as LoadingSceneSettings; }
        set { _SettingsObject = value; }
    }
}

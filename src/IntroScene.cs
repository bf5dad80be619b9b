/// <summary>
/// The root of IntroScene, the first scene the game loads. The intro itself is run by
/// IntroSceneRootView, which ends with the transition to the main menu.
/// </summary>
public class IntroScene : uFrame.Kernel.Scene
{
}

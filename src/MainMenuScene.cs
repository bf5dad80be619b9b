/// <summary>
/// The root of MainMenuScene. MainMenuSceneLoader sets the game up for the menu when it loads.
/// </summary>
public class MainMenuScene : uFrame.Kernel.Scene
{
}

/*
 * Builds an achievement-unlock command from an achievement ID and a percentage, which defaults to
 * 100.0f when the caller omits it.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;

/// <summary>
/// 実績解放機能.
/// </summary>
public partial class UnlockAchievementCommand : UnlockAchievementCommandBase
{
    public UnlockAchievementCommand(string achievementID, float percentage = 100.0f)
    {
        AchievementID = achievementID;
        Percentage       = percentage;
    }
}

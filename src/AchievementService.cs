using UnityEngine;

/// <summary>
/// Hands the achievement commands to the platform's achievement service (Game Center / Google
/// Play Games through Social): the list is shown on request, and an unlock reports the
/// achievement's progress (100 = unlocked).
/// </summary>
public class AchievementService : AchievementServiceBase
{
    public override void ShowAchievementCommandHandler(ShowAchievementCommand data)
    {
        base.ShowAchievementCommandHandler(data);
        Social.ShowAchievementsUI();
    }

    public override void UnlockAchievementCommandHandler(UnlockAchievementCommand data)
    {
        base.UnlockAchievementCommandHandler(data);
        if (string.IsNullOrEmpty(data.AchievementID)) return;
        string id = data.AchievementID;
        Social.ReportProgress(id, data.Percentage, success =>
        {
            if (!success) Debug.Log("Achievement not reported (not signed in): " + id);
        });
    }
}

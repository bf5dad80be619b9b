/// <summary>
/// Adds nothing of its own; all behaviour comes from StoryReviewUIUpdateNotificationCommandBase.
/// </summary>
public class StoryReviewUIUpdateNotificationCommand : StoryReviewUIUpdateNotificationCommandBase
{
}

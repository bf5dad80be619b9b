/*
 * Declares no members, so a derived instance carries no data.
 */
using UnityEngine;

public class StoryReviewUIUpdateNotificationCommandBase
{
}

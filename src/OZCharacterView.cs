using UnityEngine;

/// <summary>
/// Character layer shared by the player and the NPCs. Everything it needs comes from
/// OZCharacterViewBase and BaseCharacterView; OZPlayerView and OZNPCView add their own behaviour.
/// </summary>
public class OZCharacterView : OZCharacterViewBase
{
}

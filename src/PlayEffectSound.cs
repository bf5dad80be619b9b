/// <summary>
/// Declares no members; everything comes from PlayEffectSoundBase.
/// </summary>
public class PlayEffectSound : PlayEffectSoundBase
{
}

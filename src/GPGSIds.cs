/// <summary>
/// Maps five achievement names to string identifiers, each being the upper-cased name with an
/// ACHIEVEMENT_ID_ prefix; as const fields, the values are compiled into every caller.
/// </summary>
public static class GPGSIds
{
    public const string achievement_avoid_old_woman = "ACHIEVEMENT_ID_AVOID_OLD_WOMAN";
    public const string achievement_collector = "ACHIEVEMENT_ID_COLLECTOR";
    public const string achievement_first_love = "ACHIEVEMENT_ID_FIRST_LOVE";
    public const string achievement_tinwoodman = "ACHIEVEMENT_ID_TINWOODMAN";
    public const string achievement_crisis_comes_when_we_happy = "ACHIEVEMENT_ID_CRISIS_COMES_WHEN_WE_HAPPY";
}

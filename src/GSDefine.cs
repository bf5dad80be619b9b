/// <summary>
/// Compile-time constants: three limits of five and a version string.
/// </summary>
public static class GSDefine
{
    public const int MAX_PHASE = 5;
    public const int MAX_ITEM = 5;
    public const int MAX_QUEST_ENTRY = 5;
    public const string VERSION = "1.3.2";
}

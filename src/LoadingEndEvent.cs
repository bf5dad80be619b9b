/// <summary>
/// Declares no members; everything comes from LoadingEndEventBase.
/// </summary>
public class LoadingEndEvent : LoadingEndEventBase
{
}

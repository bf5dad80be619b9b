/// <summary>
/// Kind of portal: Inner moves within the world, Map opens the world map (names containing "Map").
/// </summary>
public enum OZPortalType
{
    Inner,
    Map
}

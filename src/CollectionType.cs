/// <summary>
/// Lists three collection categories: characters, items and portals.
/// </summary>
public enum CollectionType
{
    Character,
    Item,
    Portal
}

/// <summary>
/// Item view context: in the dungeon, hero dialog or item dialog.
/// </summary>
public enum ItemViewType
{
    Dangeon,
    HeroDialog,
    ItemDialog,
}

/// <summary>
/// Dungeon kind; Village sorts dungeon buildings into these two slots.
/// </summary>
public enum DangeonType
{
    Dangeon,
    Forest
}

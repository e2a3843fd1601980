/// <summary>
/// What a barrel holds: an item, nothing, or an enemy.
/// </summary>
public enum BarrelType
{
	Item,
	Empty,
    Enemy,
}

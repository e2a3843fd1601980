/// <summary>
/// Door kinds: an ordinary door, an exit, or a closed door that stands as a wall.
/// </summary>
public enum DoorType
{
    Door,
    Exit,
    None
}

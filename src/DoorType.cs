/// <summary>
/// Door kinds: an ordinary door or an exit.
/// </summary>
public enum DoorType
{
    Door,
    Exit
}

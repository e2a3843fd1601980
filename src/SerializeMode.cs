/// <summary>
/// Direction of a serialization pass: reading or writing.
/// </summary>
public enum SerializeMode
{
    Read,
    Write
}

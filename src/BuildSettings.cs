/// <summary>
/// Holds a three-part version number and formats it as major.minor.build, so 1, 2 and 37 print as
/// 1.2.37.
/// </summary>
public class BuildSettings : BaseSettings
{
    public int MajorVersion;
    public int MinorVersion;
    public int Build;

    public override string ToString()
    {
        return MajorVersion + "." + MinorVersion + "." + Build;
    }
}

/*
 * Dungeon object model for a wall: it always reports IsWall as true and holds its wall type plus a
 * settings wall type.
 */
using UnityEngine;

[System.Serializable]
public class WallModel : DangeonObjectModel
{
    private WallType type;
    /// <summary>
    /// Left at its default value until assigned through SettingsType.
    /// </summary>
    private DangeonSettings.WallSettings.WallType settingsType;

    public WallModel(WallType type)
    {
        this.type = type;
    }

    public WallType Type
    {
        get { return type; }
    }

    public override bool IsWall
    {
        get { return true; }
    }

    public DangeonSettings.WallSettings.WallType SettingsType
    {
        get { return settingsType; }
        set { settingsType = value; }
    }
}

/*
 * Describes a village building: its characters, whether it leads to a dungeon, the dungeon type
 * and layouts, and a continue count that defaults to 3.
 */
using System.Xml.Serialization;
using UnityEngine;

public class BuildingSettings : BaseSettings
{
    public CharacterSettings[] Characters;
    public bool IsDangeon;
    public DangeonType DangeonType;
    public DangeonSettings[] Dangeons;
    public int ContinueCount = 3;
}

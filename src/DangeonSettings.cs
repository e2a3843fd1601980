/*
 * Stores a hand-built dungeon layout as a list of rooms, each with a position, a player start and
 * lists of enemies, items, barrels, doors and walls. The nested types that describe placed objects
 * shadow some outer names, so references to those outer types use global::. HasChanged is not
 * saved and starts true. OnValidate sets it again whenever the asset is edited in the inspector,
 * so code watching the flag sees true after each edit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DangeonSettings : BaseSettings
{
    [Serializable]
    public class RoomSettings
    {
        public bool EditEnemies;
        public bool EditItems;
        public bool EditBarrels;
        public bool EditDoors;
        public bool EditWalls;
        public Vector2 Position;
        public Vector2 PlayerPosition;
        public List<EnemySettings> Enemies = new List<EnemySettings>();
        public List<ItemSettings> Items = new List<ItemSettings>();
        public List<BarrelSettings> Barrels = new List<BarrelSettings>();
        public List<DoorSettings> Doors = new List<DoorSettings>();
        public List<WallSettings> Walls = new List<WallSettings>();
    }

    [Serializable]
    public class WallSettings
    {
        public enum WallType
        {
            Unknown,
            Stone,
            Snag,
            Stump,
            StumpWithMushrooms,
        }

        public WallType Type;
        public Vector2 Position;
    }

    [Serializable]
    public class EnemySettings
    {
        public UnitSettings Enemy;
        public Orientation Orientation;
        public bool IsNpc;
        public Vector2 Position;
        public int Health = 1;
    }

    [Serializable]
    public class ItemSettings
    {
        /// <summary>
        /// global:: is needed here because the nested ItemSettings would otherwise hide the
        /// top-level item asset type.
        /// </summary>
        public global::ItemSettings Item;
        public SkillSettings Skill;
        public Vector2 Position;
        public int Rarity = 1;
    }

    [Serializable]
    public class BarrelSettings
    {
        public global::ItemSettings Item;
        /// <summary>
        /// The default is 0 here, while placed items above default to rarity 1.
        /// </summary>
        public int Rarity;
        public SkillSettings Skill;
        public UnitSettings Enemy;
        public int Health;
        public Vector2 Position;
        public int Hits = 1;
        public BarrelType Type = BarrelType.Empty;
    }

    [Serializable]
    public class DoorSettings
    {
        public DoorType Type;
        /// <summary>
        /// This uses the top-level Orientation, whereas enemies use the nested enum of the same
        /// name.
        /// </summary>
        public global::Orientation Orientation;
        public int Index;
        public Vector2 Position;
        public bool IsClosed;
    }

    public enum Orientation
    {
        Unknown,
        Left,
        Top,
        Right,
        Bottom,
    }

    public List<RoomSettings> Rooms = new List<RoomSettings>();

    /// <summary>
    /// The default is -1, which lies outside every valid index into Rooms.
    /// </summary>
    public int EditFocusIndex = -1;

    /// <summary>
    /// Unity does not serialize this field, so it resets to true each time the asset is loaded.
    /// </summary>
    [NonSerialized]
    public bool HasChanged = true;

    private void OnValidate()
    {
        HasChanged = true;
    }
}

/*
 * Saved state of one village object: its building settings, one character model per character
 * listed in those settings, a dungeon model created on demand, and a lock flag that starts true.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class VillageObjectModel : BaseModel
{
    private SettingsValue<BuildingSettings> buildingSettings;
    private List<CharacterModel> characters;
    private DangeonModel dangeon;
    private bool isLock = true;

    public VillageObjectModel(BuildingSettings building)
    {
        buildingSettings = new SettingsValue<BuildingSettings>(building);
        characters = new List<CharacterModel>();
        // A null building gives a model with no characters.
        if (building != null)
        {
            foreach (var character in building.Characters)
            {
                characters.Add(new CharacterModel(character));
            }
        }
    }

    public List<CharacterModel> Characters
    {
        get { return characters; }
    }

    public BuildingSettings Settings
    {
        get { return buildingSettings.Value; }
    }

    public DangeonModel Dangeon
    {
        // Created on first access, so reading Dangeon on any building, even one that is not a
        // dungeon, creates a model.
        get { if (dangeon == null) dangeon = new DangeonModel(); return dangeon; }
    }

    public bool IsLock
    {
        get { return isLock; }
        set { isLock = value; }
    }
}

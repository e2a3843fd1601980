/*
 * Serializable list of the saved building models of the village.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class VillageModel : BaseModel
{
    private List<VillageObjectModel> buildings;

    public VillageModel()
    {
        buildings = new List<VillageObjectModel>();
    }

    /// <summary>
    /// Passes the level of the village's highest-level dungeon to every character of every stored
    /// building, so each shop restocks for that level.
    /// </summary>
    public void UpdateShop()
    {
        var d = Game.Village.GetMaximumLevelDangeon();
        int maxLevel = d.Model.Dangeon.Level;
        foreach (var b in buildings)
        {
            foreach (var c in b.Characters)
            {
                c.UpdateShop(maxLevel);
            }
        }
    }

    public List<VillageObjectModel> Buildings
    {
        get { return buildings; }
    }
}

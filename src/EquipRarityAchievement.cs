/*
 * Achievement for wearing a full set of one rarity: HeroDialog reports the rarity index shared by all hero slots, activated when it is 4, the highest rarity.
 */
using System;

[Serializable]
public class EquipRarityAchievement : Achievement
{
	public EquipRarityAchievement() : base("ACH_EQUIP_RARITY", 4) {}
}

/*
 * Rolls an item rarity from per-slot percentage chances kept between calls: a miss raises a slot
 * by its Step, a hit resets it to its Value. Slot i yields Rarities[i - 1], slot 0 Rarities[0],
 * and slots are tried from the highest down so rarer results come first. GetNext runs _GetNext
 * and then caps the result by the item's MaximumRarity.
 */
using System;
using UnityEngine;

[Serializable]
public class RarityChancesList
{
	/// <summary>
	/// One percentage per rarity setting. On a size change, existing values are kept and new slots
	/// start at their Value.
	/// </summary>
	int[] chances = new int[0];
	/// <summary>
	/// Scratch buffer for the three-slot window of the rarity mode.
	/// </summary>
	float[] levelRarityChances = new float[0];

	public RarityChancesList()
	{
	}

	/// <summary>
	/// A non-negative complexity uses the item's RarityPerComplex table or a default rule. Failing
	/// that, a non-negative rarity rolls a window around it; otherwise the hero's Power bounds the
	/// roll. Rolling modes with no hit fall back to Rarities[0].
	/// </summary>
	RaritySettings _GetNext(ItemSettings itemSettings, RarityChanceSettings[] rarityChancesSettings, int complexity, int rarity)
	{
		if (chances.Length != rarityChancesSettings.Length)
		{
			int[] newChances = new int[rarityChancesSettings.Length];
			int l = System.Math.Min(chances.Length, rarityChancesSettings.Length);
			for (int i = 0; i < l; i++)
				newChances[i] = chances[i];
			for (int i = l; i < rarityChancesSettings.Length; i++)
				newChances[i] = rarityChancesSettings[i].Value;
			this.chances = newChances;
		}
		if (complexity >= 0)
		{
			if (itemSettings.RarityPerComplex == null || itemSettings.RarityPerComplex.Count == 0)
			{
				// Для предметов, которые не указали RarityPerComplex
				// Окончательно выпадают только предметы минимум на два ранга хуже
				int queueNum = 2;
				for (int i = Game.Settings.Rarities.Length - 1; i >= 0; i--)
				{
					// Restricts rolls to slots no higher than complexity; complexity 2 tries slots
					// 2, 1 and 0.
					if (i + 1 - complexity < queueNum)
					{
						// Если шанс выпал
						if (Utils.Random.Next(0, 100) < chances[i])
						{
							chances[i] = rarityChancesSettings[i].Value;
							return Game.Settings.Rarities[System.Math.Max(i - 1, 0)];
						}
						// Если все не выпали, то до последнего ранга идут квоты для первых двух, для последнего квоты нет
						chances[i] += rarityChancesSettings[i].Step;
					}
				}
			}
			else
			{
				int outIndex = -1;
				for (int i = Game.Settings.Rarities.Length; i >= 1; i--)
				{
					// Chance rolls the slot, Fix ends the search with a fixed result, and anything
					// else skips it; with neither a hit nor a Fix the result is null, not
					// Rarities[0].
					var type = (ItemSettings.Rarity.TypeEnum)itemSettings.RarityPerComplex.GetRarityType(complexity, i);
					if (type == ItemSettings.Rarity.TypeEnum.Chance)
					{
						if (Utils.Random.Next(0, 100) < chances[i])
						{
							chances[i] = rarityChancesSettings[i].Value;
							outIndex = i - 1;
							break;
						}
						chances[i] += rarityChancesSettings[i].Step;
					}
					else if (type == ItemSettings.Rarity.TypeEnum.Fix)
					{
						if (i == Game.Settings.Rarities.Length)
							outIndex = i - 1;
						else
							outIndex = i;
						break;
					}
					else
						continue;
				}
				if (outIndex >= 0)
					return Game.Settings.Rarities[outIndex];
				else
					return null;
			}
		}
		else if (rarity >= 0)
		{
			int iMin = rarity - 1;
			int iMax = rarity + 1;
			if (levelRarityChances.Length < iMax - iMin + 1)
				levelRarityChances = new float[iMax - iMin + 1];
			// Window runs from rarity - 1 to rarity + 1, with slots outside the settings as 0.
			// Values are scaled so the lowest positive slot becomes 100, a sure hit if reached;
			// chances 20, 10, 5 become 100, 50, 25.
			float highChance = -1;
			for (int i = iMin; i <= iMax; i++)
			{
				if (i >= 0 && i < rarityChancesSettings.Length)
				{
					levelRarityChances[i - iMin] = chances[i];
					if (highChance < 0 && levelRarityChances[i - iMin] > 0)
						highChance = levelRarityChances[i - iMin];
				}
				else
					levelRarityChances[i - iMin] = 0;
			}
			if (highChance > 0)
			{
				// Нормализация
				for (int i = 0; i < levelRarityChances.Length; i++)
					levelRarityChances[i] = levelRarityChances[i] * 100 / highChance;
			}
			// Если все не выпали, то до последнего ранга идут квоты для первых двух, для последнего квоты нет
			for (int i = iMax; i >= iMin; i--)
				if (Utils.Random.Next(0, 100) < levelRarityChances[i - iMin])
				{
					chances[i] = rarityChancesSettings[i].Value;
					return Game.Settings.Rarities[System.Math.Max(i - 1, 0)];
				}
				else if (i >= 0 && i < rarityChancesSettings.Length)
					chances[i] += rarityChancesSettings[i].Step;
		}
		else
		{
			// Окончательно выпадают только предметы не выше нашего ранга
			for (int i = Game.Model.CurrentHero.Power; i >= 0; i--)
			{
				// Если шанс выпал
				if (Utils.Random.Next(0, 100) < chances[i])
				{
					// In this mode slots from the hero's Power down to 0 are tried.
					chances[i] = rarityChancesSettings[i].Value;
					return Game.Settings.Rarities[System.Math.Max(i - 1, 0)];
				}
				// Если все не выпали, то до последнего ранга идут квоты для первых двух, для последнего квоты нет
				chances[i] += rarityChancesSettings[i].Step;
			}
		}
		return Game.Settings.Rarities[0];
	}

	// Определяет случайный ранг с учетом комплексности
	public RaritySettings GetNext(ItemSettings itemSettings, RarityChanceSettings[] rarityChancesSettings, int complexity, int rarity)
	{
		// A rarity whose Index exceeds MaximumRarity becomes Rarities[MaximumRarity - 1]. Null
		// results pass uncapped.
		var result = _GetNext(itemSettings, rarityChancesSettings, complexity, rarity);
		if (result != null && itemSettings != null && result.Index > itemSettings.MaximumRarity)
			result = Game.Settings.Rarities[itemSettings.MaximumRarity - 1];
		return result;
	}
}

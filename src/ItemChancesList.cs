/*
 * Picks items by weighted chance with memory: a picked entry's weight drops to 0 and every entry
 * regains its Step per later pick, up to its configured Value, so recent picks grow less likely.
 * Weights persist across calls and survive settings changes for types still present.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemChancesList
{
	[Serializable]
	class ItemChance
	{
		SettingsValue<ItemSettings> type;
		int value;
		public ItemChance(ItemChanceSettings itemChance)
		{
			this.type = new SettingsValue<ItemSettings>(itemChance.Type);
			this.value = itemChance.Value;
		}
		public int Value { get { return value; } set { this.value = value; } }
		public ItemSettings Type { get { return type.Value; } }
	}
	ItemChance[] chances = new ItemChance[0];
	public ItemChancesList()
	{
	}
	/// <summary>
	/// Rebuilds entries if settings differ in length or type order, then picks from cumulative
	/// weights of types found in Game.Settings.Items; a total of 0 returns null. Weights 3, 0, 5
	/// give totals 3, 3, 8, so a roll of 4 picks the third.
	/// </summary>
	public ItemSettings GetNext(ItemChanceSettings[] settings)
	{
		bool b = chances.Length == settings.Length;
		if (b)
			for (int i = 0; i < chances.Length; i++)
				if (chances[i].Type != settings[i].Type)
				{
					b = false;
					break;
				}
		if (!b)
		{
			ItemChance[] chances2 = new ItemChance[settings.Length];
			for (int i = 0; i < chances2.Length; i++)
			{
				chances2[i] = new ItemChance(settings[i]);
				for (int j = 0; j < chances.Length; j++)
					if (chances2[i].Type == chances[j].Type)
					{
						chances2[i].Value = chances[j].Value;
						break;
					}
			}
			this.chances = chances2;
		}
		ItemSettings[] items = new ItemSettings[chances.Length];
		int[] values = new int[chances.Length];
		int value = 0;
		int len = 0;
		for (int i = 0; i < items.Length; i++)
		{
			foreach (ItemSettings s in Game.Settings.Items)
				if (s == chances[i].Type)
				{
					items[i] = s;
					break;
				}
			if (items[i] != null)
			{
				value += chances[i].Value;
				if (chances[i].Value > 0)
					len++;
			}
			values[i] = value;
		}
		if (value == 0)
			return null;
		int rnd = Utils.Random.Next(0, value);
		for (int i = 0; i < values.Length; i++)
			if (rnd < values[i])
			{
				// Every entry regains its Step; the pick drops to 0 only when more than one entry is
				// positive, so a sole remaining item is never zeroed.
				for (int j = 0; j < chances.Length; j++)
					chances[j].Value = Mathf.Min(chances[j].Value + settings[j].Step, settings[j].Value);
				if (len > 1)
					chances[i].Value = 0;
				return items[i];
			}
		return null;
	}
}

/*
 * Keeps a vendor's shop as a list of slots in which null means empty. Each UpdateShop call moves
 * old stock back by VendorUpdate slots, clears the front slots, pads the list to 12, tries to
 * place the basic gear and each scroll that has a positive chance, then fills the free slots with
 * random gear or scrolls. A character whose item and scroll chance tables are both empty is not a
 * shop and has its stock cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class CharacterModel
{	
	private ItemChancesList itemChances = new ItemChancesList();
	private RarityChancesList rarityChances = new RarityChancesList();
	private SettingsValue<CharacterSettings> characterSettings;
	private List<ItemModel> shopItems;

	public CharacterModel(CharacterSettings character)
	{
		characterSettings = new SettingsValue<CharacterSettings>(character);

		shopItems = new List<ItemModel>();
	}

	private ItemModel GenerateItem()
	{
		return DangeonModel.GenerateItem(itemChances,
		                                 characterSettings.Value.ItemChances,
		                                 rarityChances,
		                                 characterSettings.Value.RarityChances,
		                                 null,
		                                 -1,
		                                 -1,
		                                 true,
		                                 true);
	}

	private ItemModel GenerateScroll(int dangeonLevel)
	{
		return DangeonModel.GenerateItem(null,
		                                 null,
		                                 null,
		                                 null,
		                                 characterSettings.Value.ScrollChances,
		                                 -1,
		                                 dangeonLevel,
		                                 true,
		                                 true);
	}

	/// <summary>
	/// Only the first empty slot is tried. If that slot gets nothing because an equal item is
	/// already stocked or the item has no positive chance, later slots stay untouched.
	/// </summary>
	private void AddShopItem(ItemSettings itemSettings)
	{
		for(int i = 0 ; i < shopItems.Count ; ++i)
		{
			if(shopItems[i] == null)
			{
				ItemModel item = null;

				if(itemSettings is ScrollSettings)
				{
					bool exist = false;
					foreach(ItemModel model in shopItems)
					{
						if(model != null && model.ItemSettings == itemSettings)
						{
							exist = true;
							break;
						}
					}

					if(!exist)
					{
						item = new ItemModel(itemSettings, null, null, true);
					}
				}
				else
				{
					foreach(ItemChanceSettings value in this.Settings.ItemChances)
					{
						if(value.Value > 0 && value.Type == itemSettings)
						{
							// The rarity index is the highest j from 1 whose unlock level the hero
							// has reached, stopping at the first that is too high. For example,
							// unlock levels [x, 1, 5, 9] at hero level 6 give j = 2, which maps to
							// Rarities[1].
							int rarity = 1;
							for(int j = 1 ; j < itemSettings.AviableRaritiesFromLevel.Count; ++j)
							{
								if(itemSettings.AviableRaritiesFromLevel[j] <= Game.Model.CurrentHero.Level)
								{
									rarity = j;
								}
								else
								{
									break;
								}
							}

							bool exist = false;
							foreach(ItemModel model in shopItems)
							{
								if(model != null && model.ItemSettings == itemSettings && model.RaritySettings == Game.Settings.Rarities[rarity - 1])
								{
									exist = true;
									break;
								}
							}

							if(!exist)
							{
								item = new ItemModel(itemSettings, Game.Settings.Rarities[rarity - 1], null, true);
							}

							break;
						}
					}
				}

				if(item != null)
				{
					shopItems[i] = item;
				}

				break;
			}
		}
	}

	public void UpdateShop(int dangeonLevel)
	{
		if(!IsShop)
		{ 
			shopItems.Clear();
			return; 
		}

		// The copy walks from the end so nothing is overwritten before it moves, and items in the
		// last VendorUpdate slots drop off. For example, with 12 slots and VendorUpdate 3, slot 8
		// goes to 11 and slot 0 goes to 3.
		for(int i = shopItems.Count - Game.Settings.Shop.VendorUpdate - 1 ; i >= 0 ; --i)
		{
			shopItems[i + Game.Settings.Shop.VendorUpdate] = shopItems[i];
		}

		for(int i = 0 ; i < Mathf.Min(Game.Settings.Shop.VendorUpdate, shopItems.Count) ; ++i)
		{
			shopItems[i] = null;
		}

		// On the first refresh the list is empty, so both shift loops do nothing and all 12 slots
		// start empty.
		while(shopItems.Count < 12)
		{
			shopItems.Add(null);
		}

		AddShopItem(Game.Settings.Items.Sword);
		AddShopItem(Game.Settings.Items.Bow);
		AddShopItem(Game.Settings.Items.Helmet);
		AddShopItem(Game.Settings.Items.Shield);
		AddShopItem(Game.Settings.Items.ChainArmor);

		foreach(ScrollChanceSettings value in this.Settings.ScrollChances)
		{
			if(value.Value > 0)
			{
				AddShopItem((ItemSettings)value.Type);
			}
		}

		// Gear already in stock counts toward the cap of two that applies to random gear below.
		int count = 0;
		foreach(ItemModel item in shopItems)
		{
			if(item != null && !(item.ItemSettings is ScrollSettings))
			{
				count += 1;
			}
		}

		for(int i = 0 ; i < shopItems.Count ; ++i)
		{
			if(shopItems[i] == null)
			{
				ItemModel item = null;

				// Each empty slot gets up to 100 passes. A pass keeps the previous candidate
				// unless an exact match is stocked, and stocked entries without a rarity are
				// skipped in that check. The draw from the last pass is placed unchecked, and the
				// slot stays empty if every draw is null.
				for(int k = 0 ; k < 100 ; ++k)
				{
					if(item != null)
					{
						bool exist = false;
						foreach(ItemModel model in shopItems)
						{
							if(model == null) { continue; }
							if(model.RaritySettings == null) { continue; }

							if(model.ItemSettings == item.ItemSettings
							   && model.RaritySettings == item.RaritySettings
							   && model.SkillSettings == item.SkillSettings 
							   && model.FirstBonusValue == item.FirstBonusValue
							   && model.SecondBonusValue == item.SecondBonusValue
							   && model.SkillChance == item.SkillChance
							   && model.BasePrice.Value == item.BasePrice.Value
							   && model.BasePrice.Currency == item.BasePrice.Currency)
							{
								item = null;
								exist = true;
								break;
							}
						}

						if(!exist)
						{
							break;
						}
					}

					// With both tables, gear is drawn only when fewer than two gear items are
					// stocked and a 25% roll passes. A bag, belt or amulet that matches stocked
					// gear in type, rarity and skill is replaced by a scroll, and a null scroll
					// falls back to gear.
					if(characterSettings.Value.ItemChances.Length > 0 && characterSettings.Value.ScrollChances.Length > 0)
					{
						if(count < 2 && Utils.Random.Next(100) < 25)
						{
							item = GenerateItem();
							if(item != null && (item.ItemSettings == Game.Settings.Items.Bag || item.ItemSettings == Game.Settings.Items.Belt || item.ItemSettings == Game.Settings.Items.Amulet))
							{
								foreach(ItemModel model in shopItems)
								{
									if(model != null && item.ItemSettings == model.ItemSettings && item.RaritySettings == model.RaritySettings && item.SkillSettings == model.SkillSettings)
									{
										item = null;
										break;
									}
								}
							}

							if(item == null)
							{
								item = GenerateScroll(dangeonLevel);
							}
							else
							{
								count += 1;
							}
						}
						else
						{
							item = GenerateScroll(dangeonLevel);
							if(item == null)
							{
								item = GenerateItem();
							}
						}
					}
					else if(characterSettings.Value.ItemChances.Length > 0)
					{
						item = GenerateItem();
					}
					else if(characterSettings.Value.ScrollChances.Length > 0)
					{
						item = GenerateScroll(dangeonLevel);
					}
				}

				shopItems[i] = item;
			}
		}
	}

	/// <summary>
	/// Pads the list with empty slots up to index, then places the item.
	/// </summary>
	public void AddShopItem(ItemModel item, int index)
	{
		while(index >= shopItems.Count)
		{
			shopItems.Add(null);
		}

		shopItems[index] = item;
	}

	/// <summary>
	/// Only the first slot holding this exact instance is cleared.
	/// </summary>
	public void RemoveShopItem(ItemModel item)
	{
		for(int i = 0; i < shopItems.Count; ++i)
		{
			if(shopItems[i] == item)
			{
				shopItems[i] = null;
				break;
			}
		}
	}

	public bool IsShop
	{
		get
		{
			// Any entry counts, even one whose chance value is zero.
			return characterSettings.Value.ItemChances.Length + characterSettings.Value.ScrollChances.Length > 0;
		}
	}

	public bool IsWorkshop {
		get {
			return characterSettings.Value.IsWorkshop;
		}
	}

	public List<ItemModel> ShopItems 
	{
		get
		{
			return shopItems;
		}
	}

	public CharacterSettings Settings 
	{
		get 
		{
			return characterSettings.Value;
		}
	}
}

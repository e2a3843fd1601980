/*
 * Shows one item's details in a dialog and turns the accept, drop and cancel buttons into the
 * action that fits the hero dialog's current type: dress or undress in the inventory, buy or sell
 * in a shop, or repair in a workshop. Assigning the Item property does all layout and validation
 * at once. It stores the outcome in the result field and sets the dress and sell flags. The click
 * handlers later read those fields to decide what to do or which message to show. Awake caches the
 * child texts, button positions and mask that the setter relies on. Update fades in and sways the
 * two item previews that the setter creates.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ItemDialogBody : GameBehaviour
{
	[SerializeField]
	Text captionText;
	[SerializeField]
	Text rarityText;
	/// <summary>
	/// Durability bar; the Item setter picks one of the three sprites below for it from strength
	/// thresholds.
	/// </summary>
	[SerializeField]
	ProgressBar strengthBar;
	[SerializeField]
	Sprite redBar;
	[SerializeField]
	Sprite greenBar;
	[SerializeField]
	Sprite yellowBar;
	[SerializeField]
	Text powerText;
	[SerializeField]
	Text firstBonusText;
	[SerializeField]
	Text secondBonusText;
	[SerializeField]
	Text firstBonusValue;
	[SerializeField]
	Text secondBonusValue;
	[SerializeField]
	Text skillBonusText;
	[SerializeField]
	Button acceptButton;
	/// <summary>
	/// Read from the accept button in Awake; its IsEnabled flag is cleared when the hero cannot
	/// pay, separately from the button's interactable state.
	/// </summary>
	ButtonView acceptButtonView;
	[SerializeField]
	Button dropButton;
	[SerializeField]
	Button cancelButton;
	[SerializeField]
	Transform item;
	[SerializeField]
	CanvasGroup infoBlock;
	[SerializeField]
	Image price;
	[SerializeField]
	Image coin;
	/// <summary>
	/// Found under the price image in Awake, so it stays null when no price image is assigned.
	/// </summary>
	Text priceText;
	[SerializeField]
	Text timeText;
	/// <summary>
	/// Price text colours for the normal case, for not enough money and for no room for the item.
	/// </summary>
	public readonly Color NormalPriceColor = Utils.ParseColor("331903FF");
	public readonly Color RedPriceColor = Utils.ParseColor("BD0707FF");
	public readonly Color YellowPriceColor = Utils.ParseColor("E8DA16FF");
	/// <summary>
	/// X positions read once in Awake and used to restore the two-button layout after a one-button
	/// layout has moved the accept button to zero.
	/// </summary>
	float acceptButtonX;
	float dropButtonX;
	/// <summary>
	/// True when accepting should put the item on; the setter clears it when the current hero
	/// already wears the item.
	/// </summary>
	bool isDressMode = true;
	ItemModel itemModel;
	Item itemView;
	Item itemViewShadow;
	SpriteRenderer mask;
	Dialog dialog;
	CanvasGroup parentCanvas;
	Text acceptText;
	Text dropText;
	/// <summary>
	/// Outcome of the last Item assignment; OnAcceptClick switches on it, and only Failed makes the
	/// accept button non-interactable.
	/// </summary>
	ResultType result;
	/// <summary>
	/// True in a shop when the current hero owns the item among worn, bag or tool items, which
	/// turns the drop button into a sell button.
	/// </summary>
	bool isSellMode;
	/// <summary>
	/// Original x of the preview holder and of the power text; these are restored for items with
	/// strength after an item without strength has centred both at zero.
	/// </summary>
	float itemPosX;
	float powerTextPosX;
	
	protected override void Awake()
	{
		base.Awake();
		
		if (this.acceptButton != null)
		{
			this.acceptButton.onClick.AddListener(OnAcceptClick);
			this.acceptText = this.acceptButton.GetComponentInChildren<Text>();
			this.acceptButtonX = this.acceptButton.transform.localPosition.x;
			this.acceptButtonView = this.acceptButton.GetComponent<ButtonView>();
		}
		
		if (this.dropButton != null)
		{
			this.dropButton.onClick.AddListener(OnDropClick);
			this.dropText = this.dropButton.GetComponentInChildren<Text>();
			this.dropButtonX = this.dropButton.transform.localPosition.x;
		}
		
		if (this.cancelButton != null)
		{
			this.cancelButton.onClick.AddListener(OnCancelClick);
		}
		
		if (this.price != null)
		{
			this.priceText = this.price.GetComponentInChildren<Text>();
		}
		
		// The mask sprite sits under the item holder and is shared with both previews only for
		// items that have strength.
		this.mask = this.item.GetComponentInChildren<SpriteRenderer>();
		this.mask.sortingOrder = 297;
		
		// Its alpha drives the fade of the previews in Update.
		this.parentCanvas = base.transform.GetComponentInParent<CanvasGroup>();
		this.dialog = GetComponentInParent<Dialog>();
		this.itemPosX = this.item.localPosition.x;
		if (this.powerText != null)
		{
			this.powerTextPosX = this.powerText.transform.localPosition.x;
		}
	}
	
	public ItemModel Item
	{
		get
		{
			return this.itemModel;
		}
		// Rebuilds the whole dialog for the new item; assigning null only moves the buttons,
		// destroys the old previews and restores the default labels, leaving the other texts as
		// they were.
		set
		{
			// Both buttons first go to a fixed x of 123; the switch on the hero dialog type below
			// moves them to their final place.
			if (this.acceptButton != null)
			{
				this.acceptButton.transform.localPosition = new Vector3(123f, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
			}
			
			if (this.dropButton != null)
			{
				this.dropButton.transform.localPosition = new Vector3(123f, this.dropButton.transform.localPosition.y, this.dropButton.transform.localPosition.z);
			}
			
			this.itemModel = value;
			
			// Previews of the previous item are destroyed so that repeated assignments don't stack
			// copies under the holder.
			if (this.itemView != null)
			{
			Destroy(this.itemView.gameObject);
			this.itemView = null;
			}
			if (this.itemViewShadow != null)
			{
			Destroy(this.itemViewShadow.gameObject);
			this.itemViewShadow = null;
			}
			if (this.acceptText != null)
			{
			this.acceptText.text = Strings.Dialogs_Item.Dress;
			}
			if (this.powerText != null)
			{
			this.powerText.text = string.Empty;
			}
			this.isDressMode = true;
			this.isSellMode = false;
			if (this.itemModel != null)
			{
				// Starts at OK; the checks below may lower it to Failed, and the shop and workshop
				// cases may then rewrite it.
				this.result = ResultType.OK;
				// hasFindedItemInSlot only greys the preview. isUnequip marks an item that no slot
				// of the current hero can hold, and it keeps Failed through the shop case.
				bool hasFindedItemInSlot = false;
				bool isUnequip = false;
				
				this.captionText.text = this.itemModel.GetName(false, true);
				
				if (this.itemModel.RaritySettings != null)
				{
					this.rarityText.text = (string) this.itemModel.RaritySettings.Name;
				}
				else if (itemModel.ItemSettings is ScrollSettings)
				{
					rarityText.text = (string)(itemModel.ItemSettings as ScrollSettings).ItemDescription;
				}
				else
				{
					this.rarityText.text = string.Empty;
				}
				
				// An item the hero already wears switches the accept button to undressing.
				if (Game.Model.CurrentHero.HeroItems.Contains(this.itemModel))
				{
					this.isDressMode = false;
					
					if (this.acceptText != null)
					{
					this.acceptText.text = Strings.Dialogs_Item.Undress;
					}
				}
				else if (this.itemModel.RaritySettings != null)
				{
					// An item with rarity but no hero slot for its settings shows the ItemFor text
					// of the first other hero in the list and cannot be accepted.
					if (Game.GUI.HeroDialog.GetHeroSlot(this.itemModel.ItemSettings) == null)
					{
						if (this.powerText != null)
						{
						foreach (HeroModel heroModel in Game.Model.Heroes)
						{
							if (heroModel != Game.Model.CurrentHero)
							{
								this.powerText.text = (string) heroModel.HeroSettings.ItemFor;
								break;
							}
						}
						}
						
						hasFindedItemInSlot = true;
						isUnequip = true;
						this.result = ResultType.Failed;
					}
					else if (this.itemModel.GetMinimumLevel() > Game.Model.CurrentHero.Level)
					{
						if (this.powerText != null)
						{
						this.powerText.text = string.Format(Strings.Dialogs_Item.NeedLevel, itemModel.GetMinimumLevel());
						}
						// A level shortfall also fails, but it leaves isUnequip false, so the shop
						// case below resets the result to OK.
						this.result = ResultType.Failed;
						hasFindedItemInSlot = true;
					}
				}
				else if (this.itemModel.ItemSettings is ScrollSettings)
				{
					// For a scroll, a non-null message from its ScrollAction's Check is shown and
					// greys the preview, but the result stays OK.
					ScrollAction scrollAction = this.itemModel.ItemSettings.GetComponent<ScrollAction>();
					if (scrollAction != null)
					{
						string error = scrollAction.Check();
						
						if (error != null)
						{
							if (this.powerText != null)
							{
							this.powerText.text = error;
							}
							
							hasFindedItemInSlot = true;
						}
					}
				}
				
				this.strengthBar.SetValues(this.itemModel.Strength, this.itemModel.MaximumStrength, false, false);
				// The thresholds use raw strength, not its share of the maximum: 9 gives the red
				// bar, 15 yellow, and 19 or more green.
				if (this.itemModel.Strength < 10)
				{
					this.strengthBar.GetComponent<Image>().sprite = this.redBar;
				}
				else if (this.itemModel.Strength < 19)
				{
					this.strengthBar.GetComponent<Image>().sprite = this.yellowBar;
				}
				else
				{
					this.strengthBar.GetComponent<Image>().sprite = this.greenBar;
				}
				
				// A bonus of zero or less hides both its label and its value.
				if (this.itemModel.FirstBonusValue > 0)
				{
					this.firstBonusText.text = this.itemModel.FirstBonusText;
					this.firstBonusValue.text = "+" + this.itemModel.FirstBonusValueText;
				}
				else
				{
					this.firstBonusText.text = string.Empty;
					this.firstBonusValue.text = string.Empty;
				}
				
				if (this.itemModel.SecondBonusValue > 0)
				{
					this.secondBonusText.text = this.itemModel.SecondBonusText;
					// The second value gets a percent sign later, only for items with strength, so
					// a value of 5 ends as +5%.
					this.secondBonusValue.text = "+" + this.itemModel.SecondBonusValue;
				}
				else
				{
					this.secondBonusText.text = string.Empty;
					this.secondBonusValue.text = string.Empty;
				}
				
				this.skillBonusText.text = this.itemModel.SkillBonusText;
				
				if (this.dropText != null)
				{
				this.dropText.text = Strings.Dialogs_Item.Drop;
				}
				
				bool isNeedMask = true;
				
				// Items without strength hide the info block, centre the preview and power text at
				// x zero, and get no mask.
				if (!this.itemModel.HasStrength)
				{
					this.infoBlock.alpha = 0f;
					this.item.localPosition = new Vector3(0, this.item.localPosition.y);
					if (this.powerText != null)
					{
					this.powerText.transform.localPosition = new Vector3(0, this.powerText.transform.localPosition.y, this.powerText.transform.localPosition.z);
					}
					isNeedMask = false;
					
					ScrollSettings scrollSettings = this.itemModel.ItemSettings as ScrollSettings;
					if (scrollSettings != null)
					{
						// Scrolls take their description from the ScrollAction, and the accept
						// label depends on whether the scroll is already in the bag.
						this.skillBonusText.text = scrollSettings.GetComponent<ScrollAction>().GetDescription(scrollSettings);
						
						if (this.acceptText != null)
						{
						if (Game.Model.CurrentHero.BagItems.Contains(this.itemModel))
						{
							this.acceptText.text = Strings.Dialogs_Item.OnBelt;
						}
						else
						{
							this.acceptText.text = Strings.Dialogs_Item.ToBag;
						}
						}
					}
					else if (this.itemModel.ItemSettings == Game.Settings.Items.Amulet)
					{
						this.skillBonusText.text = this.itemModel.SkillBonusText;
					}
					else
					{
						// Other items without strength reuse the first bonus label and value,
						// already set above, as their single description line.
						this.skillBonusText.text = this.firstBonusText.text + " " + this.firstBonusValue.text;
					}
				}
				else
				{
					this.infoBlock.alpha = 1f;
					this.item.localPosition = new Vector3(itemPosX, this.item.localPosition.y);

					if (this.powerText != null)
					{
						this.powerText.transform.localPosition = new Vector3(this.powerTextPosX, this.powerText.transform.localPosition.y, this.powerText.transform.localPosition.z);
					}

					if (this.secondBonusValue.text != string.Empty)
					{
						this.secondBonusValue.text += "%";
					}
				}
				
				// The main preview starts fully transparent, and Update fades it in with the
				// parent canvas.
				this.itemView = Instantiate(this.itemModel.TemplateSettings.Template);
				this.itemView.Model = this.itemModel;
				this.itemView.Type = ItemViewType.ItemDialog;
				this.itemView.SetSortingOrder(202);
				this.itemView.transform.localPosition = new Vector3(0, 0, 0);
				if (this.acceptButton == null)
				{
				}
				else if (hasFindedItemInSlot)
				{
					// Greying applies only when an accept button exists.
					this.itemView.Color = new Color(0.5f, 0.5f, 0.5f);
					this.itemView.SetSaturate(0.5f);
				}
				
				this.itemView.Alpha = 0f;
				Utils.AddChild(this.item, this.itemView);
				
				// The shadow is a second copy of the template without effects. It is drawn one
				// sorting order below the preview, tinted with transparent black and offset 7
				// right and 7 down.
				this.itemViewShadow = Instantiate(this.itemModel.TemplateSettings.Template);
				this.itemViewShadow.UseEffect = false;
				this.itemViewShadow.Model = this.itemModel;
				this.itemViewShadow.Type = ItemViewType.ItemDialog;
				this.itemViewShadow.SetSortingOrder(201);
				this.itemViewShadow.Color = new Color(0, 0, 0, 0);
				this.itemViewShadow.transform.localPosition = new Vector3(7f, -7f, 50f);
				
				Utils.AddChild(this.item, this.itemViewShadow);
				
				if (isNeedMask)
				{
					this.itemView.Mask = this.itemViewShadow.Mask = this.mask;
				}
				
				// Price, coin, price text and time text start hidden; only the shop and workshop
				// cases show the price trio again.
				if (this.price != null)
				{
				Utils.SetAlpha(this.price, 0f);
				}
				if (this.coin != null)
				{
				Utils.SetAlpha(this.coin, 0f);
				}
				if (this.priceText != null)
				{
				Utils.SetAlpha(this.priceText, 0f);
				}
				if (this.timeText != null)
				{
				Utils.SetAlpha(this.timeText, 0f);
				}
				if (this.acceptButtonView != null)
				{
				this.acceptButtonView.IsEnabled = true;
				}
				
				if (this.acceptButton != null)
				{
					// Final button layout and price state depend on the hero dialog type; any
					// other type leaves both buttons at the fixed x set earlier.
					switch (Game.GUI.HeroDialog.Type)
					{
					case HeroDialog.HeroDialogType.Inventory:
						// Inside a dungeon the inventory shows accept and drop side by side;
						// elsewhere it shows only a centred accept button.
						if (Game.IsDangeon)
						{
							this.acceptButton.gameObject.SetActive(true);
							this.acceptButton.transform.localPosition = new Vector3(this.acceptButtonX, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
							
							this.dropButton.gameObject.SetActive(true);
							this.dropButton.transform.localPosition = new Vector3(this.dropButtonX, this.dropButton.transform.localPosition.y, this.dropButton.transform.localPosition.z);
						}
						else
						{
							this.acceptButton.gameObject.SetActive(true);
							this.acceptButton.transform.localPosition = new Vector3(0, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
							
							this.dropButton.gameObject.SetActive(false);
						}
						break;
					case HeroDialog.HeroDialogType.Shop:
						// Any owned item, whether worn, in the bag or among tools, is offered for
						// sale rather than for purchase.
						this.isSellMode = Game.Model.CurrentHero.HeroItems.Contains(value) || Game.Model.CurrentHero.BagItems.Contains(value) || Game.Model.CurrentHero.ToolItems.Contains(value);
						
						Utils.SetAlpha(this.price, 1f);
						Utils.SetAlpha(this.coin, 1f);
						Utils.SetAlpha(this.priceText, 1f);
						
						// Resets the result to OK unless the item fits no slot of the current
						// hero.
						if (!isUnequip)
						{
							result = ResultType.OK;
						}
						
						// Money is checked before space, so a buy the hero can't afford is NoMoney
						// even when the inventory is also full. Selling skips both checks. Unless
						// the result is Failed, the button stays interactable, so a click reaches
						// OnAcceptClick and shows the matching message.
						if (!isSellMode && !Game.Model.CurrentHero.CheckPrice(this.itemModel.BuyPrice))
						{
							this.priceText.color = RedPriceColor;
							this.acceptButtonView.IsEnabled = false;
							
							if (result == ResultType.OK)
							{
								result = ResultType.NoMoney;
							}
						}
						else if (!isSellMode && !Game.Model.CurrentHero.CanAddItem(this.itemModel))
						{
							this.priceText.color = YellowPriceColor;
							this.acceptButtonView.IsEnabled = false;
							if (result == ResultType.OK)
							{
								result = ResultType.NoInventory;
							}
						}
						else
						{
							this.priceText.color = NormalPriceColor;
						}

						this.acceptText.gameObject.SetActive(true);

						if (this.isSellMode)
						{
							this.dropButton.gameObject.SetActive(true);
							this.dropText.text = Strings.Dialogs_Item.Sell;
							this.acceptButton.transform.localPosition = new Vector3(this.acceptButtonX, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
							this.dropButton.transform.localPosition = new Vector3(this.dropButtonX, this.dropButton.transform.localPosition.y, this.dropButton.transform.localPosition.z);
						}
						else
						{
							this.dropButton.gameObject.SetActive(false);
							this.acceptText.text = Strings.Dialogs_Item.Buy;
							this.acceptButton.transform.localPosition = new Vector3(0, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
						}
						
						// Shows the sell price for owned items and the buy price otherwise.
						if (this.isSellMode)
						{
							this.priceText.text = this.itemModel.SellPrice.ToString();
						}
						else
						{
							this.priceText.text = this.itemModel.BuyPrice.ToString();
						}
						break;
					case HeroDialog.HeroDialogType.Workshop:
						Utils.SetAlpha(this.price, 1f);
						Utils.SetAlpha(this.coin, 1f);
						Utils.SetAlpha(this.priceText, 1f);
						this.powerText.text = string.Empty;
						// The workshop always starts from OK, dropping any earlier Failed, and
						// only a repair price the hero can't afford changes it to NoMoney.
						this.result = ResultType.OK;
						
						if (!Game.Model.CurrentHero.CheckPrice(this.itemModel.RepairPrice))
						{
							this.priceText.color = RedPriceColor;
							this.acceptButtonView.IsEnabled = false;
							
							if (this.result == ResultType.OK)
							{
								this.result = ResultType.NoMoney;
							}
						}

						this.acceptButton.transform.localPosition = new Vector3(0, this.acceptButton.transform.localPosition.y, this.acceptButton.transform.localPosition.z);
						this.acceptText.text = Strings.Dialogs_Item.Repair;
						
						this.acceptButton.gameObject.SetActive(true);
						this.dropButton.gameObject.SetActive(false);
						this.priceText.text = this.itemModel.RepairPrice.ToString();
						break;
					}
				}
				
				// Only Failed blocks clicks; NoMoney and NoInventory stay clickable so that their
				// messages can be shown.
				if (this.result != ResultType.Failed)
				{
					if (this.acceptButton != null)
					{
						this.acceptButton.interactable = true;
					}
				}
				else if (this.acceptButton != null)
				{
					this.acceptButton.interactable = false;
				}
			}
		}
	}
	
	public Color FirstBonusColor
	{
		get
		{
			return this.firstBonusValue.color;
		}
		set
		{
			this.firstBonusValue.color = value;
		}
	}
	
	public Color SecondBonusColor
	{
		get
		{
			return this.secondBonusValue.color;
		}
		// Takes only the red, green and blue of the new colour and keeps the current alpha,
		// whereas FirstBonusColor replaces all four channels.
		set
		{
			this.secondBonusValue.color = new Color(value.r, value.g, value.b, this.secondBonusValue.color.a);
		}
	}
	
	/// <summary>
	/// Outcome of the checks in the Item setter, read by OnAcceptClick.
	/// </summary>
	enum ResultType
	{
		OK,
		Failed,
		NoMoney,
		NoInventory
	}
	
	/// <summary>
	/// Looks up the item's slot in the hero dialog and, if it is not found there, in the tools
	/// panel. The action runs on whichever slot holds the item at the end. If that slot may not be
	/// left empty, the bag item it accepts with the highest rarity index is swapped in first. Items
	/// without rarity count as zero, and ties go to the later bag item, so indices 2, 3, 3 pick the
	/// last one. The action is skipped when no slot is found or when the final CheckNewSlotItem
	/// fails.
	/// </summary>
	void RemoveItemWithChange(Action<HeroDialogSlot> action)
	{
		HeroDialogSlot removeSlot = Game.GUI.HeroDialog.GetSlot(this.itemModel);
		
		if (removeSlot == null)
		{
			removeSlot = Game.GUI.ToolsPanel.GetSlot(this.itemModel);
		}

		if (removeSlot != null)
		{
			if (!removeSlot.CheckNewSlotItem(null))
			{
				ItemModel replaceItem = null;
				int maxRarity = 0;
	
				foreach (ItemModel itemModel in Game.Model.CurrentHero.BagItems)
				{
					if (itemModel != null && removeSlot.CheckNewSlotItem(itemModel))
					{
						int rarity = 0;
						
						if (itemModel.RaritySettings != null)
						{
							rarity = itemModel.RaritySettings.Index;
						}
						
						if (replaceItem == null || maxRarity <= rarity)
						{
							replaceItem = itemModel;
							maxRarity = rarity;
						}
					}
				}
				
				if (replaceItem != null)
				{
					HeroDialogSlot replaceSlot = Game.GUI.HeroDialog.GetSlot(replaceItem);

					if (replaceSlot != null)
					{
						// After the swap, the item being removed sits in the replacement's old
						// slot, so removeSlot follows it; the original slot, now holding the
						// replacement, gets Update(10).
						replaceSlot.SwapSlots(removeSlot);
						removeSlot.Update(10);
						removeSlot = replaceSlot;
					}
				}
			}
			
			if (removeSlot.CheckNewSlotItem(null, true))
			{
				action(removeSlot);
			}
		}
	}
	
	/// <summary>
	/// Moves the item by swapping two slots. In dress mode the item goes from its current slot to a
	/// hero slot or tool slot that suits it. In undress mode it goes to a free hero dialog slot.
	/// When no target slot is found, nothing is swapped.
	/// </summary>
	void DressOnOff()
	{
		if (isDressMode)
		{
			HeroDialogSlot slot = Game.GUI.HeroDialog.GetSlot(this.Item);
			
			if (slot != null)
			{
				HeroDialogSlot dropSlot = Game.GUI.HeroDialog.GetHeroSlot(this.Item.ItemSettings);

				// A scroll with no matching hero slot replaces a tool. Searching from the end, the
				// first choice is a tool whose settings repeat an earlier tool's; otherwise the
				// last non-null tool is taken. With tools A, B, A, the third is chosen.
				if (dropSlot == null && this.Item.ItemSettings is ScrollSettings)
				{
					ItemModel tool = null;
					
					for (int i = Game.Model.CurrentHero.ToolItems.Count - 1; i >= 0; i--)
					{
						for (int j = 0; j < i; j++)
						{
							if (Game.Model.CurrentHero.ToolItems[i] != null && Game.Model.CurrentHero.ToolItems[j] != null && Game.Model.CurrentHero.ToolItems[i].ItemSettings == Game.Model.CurrentHero.ToolItems[j].ItemSettings)
							{
								tool = Game.Model.CurrentHero.ToolItems[i];
								break;
							}
						}
						
						if (tool != null)
						{
							break;
						}
					}
					
					if (tool == null)
					{
						for (int i = Game.Model.CurrentHero.ToolItems.Count - 1; i >= 0; i--)
						{
							if (Game.Model.CurrentHero.ToolItems[i] != null)
							{
								tool = Game.Model.CurrentHero.ToolItems[i];
								break;
							}
						}
					}
					
					if (tool != null)
					{
						dropSlot = Game.GUI.ToolsPanel.GetSlot(tool);
					}
				}
				
				if (dropSlot != null)
				{
					dropSlot.SwapSlots(slot);
				}
			}
			else
			{
				// An item found in the tools panel moves to a free hero dialog slot.
				slot = Game.GUI.ToolsPanel.GetSlot(this.Item);
				
				if (slot != null)
				{
					HeroDialogSlot freeSlot = Game.GUI.HeroDialog.GetFreeSlot();

					// Without a free slot, a scroll swaps with a bag item: a duplicate found from
					// the end, or else the last scroll in the bag.
					if (freeSlot == null && this.Item.ItemSettings is ScrollSettings)
					{
						ItemModel bag = null;

						for (int i = Game.Model.CurrentHero.BagItems.Count - 1; i >= 0; i--)
						{
							for (int j = 0; j < i; j++)
							{
								if (Game.Model.CurrentHero.BagItems[i].ItemSettings == Game.Model.CurrentHero.BagItems[j].ItemSettings)
								{
									bag = Game.Model.CurrentHero.BagItems[i];
									break;
								}
							}
							
							if (bag != null)
							{
								break;
							}
						}
						
						if (bag == null)
						{
							for (int i = Game.Model.CurrentHero.BagItems.Count - 1; i >= 0; i--)
							{
								if (Game.Model.CurrentHero.BagItems[i] != null && Game.Model.CurrentHero.BagItems[i].ItemSettings is ScrollSettings)
								{
									bag = Game.Model.CurrentHero.BagItems[i];
									break;
								}
							}
						}
						
						if (bag != null)
						{
							freeSlot = Game.GUI.HeroDialog.GetSlot(bag);
						}
					}

					if (freeSlot != null)
					{
						freeSlot.SwapSlots(slot);
					}
				}
			}
		}
		else
		{
			// Undressing needs a free slot; otherwise a no-free-slots message is shown and nothing
			// moves.
			HeroDialogSlot freeSlot = Game.GUI.HeroDialog.GetFreeSlot();
			
			if (freeSlot != null)
			{
				HeroDialogSlot dressSlot = Game.GUI.HeroDialog.GetSlot(this.Item);
				
				if (dressSlot != null)
				{
					freeSlot.SwapSlots(dressSlot);
				}
			}
			else
			{
				Game.GUI.Message.ShowMessage(Strings.Messages.NoFreeSlots);
			}
		}
	}
	
	/// <summary>
	/// Acts on the result stored by the Item setter. NoMoney and NoInventory show a message naming
	/// the item and leave the dialog open. OK performs the action for the dialog type. Failed does
	/// nothing.
	/// </summary>
	void OnAcceptClick()
	{
		switch (result)
		{
		case ResultType.NoMoney:
			switch (Game.GUI.HeroDialog.Type)
			{
			case HeroDialog.HeroDialogType.Workshop:
				Game.GUI.Message.ShowMessage(string.Format(Strings.Dialogs_Item.NoMoneyToRepair, this.itemModel.GetName(true, true)));
				break;
			default:
				Game.GUI.Message.ShowMessage(string.Format(Strings.Dialogs_Item.NoMoney, this.itemModel.GetName(true, true)));
				break;
			}
			break;
		case ResultType.NoInventory:
			Game.GUI.Message.ShowMessage(string.Format(Strings.Dialogs_Item.NoInventory, this.itemModel.GetName(true, true)));
			break;
		case ResultType.OK:
			// Stays true for actions that finish at once; paths that wait for a payment set it
			// false and close the dialog in the payment's success callback.
			bool close = true;
			
			switch (Game.GUI.HeroDialog.Type)
			{
			case HeroDialog.HeroDialogType.Inventory:
				DressOnOff();
				break;
			case HeroDialog.HeroDialogType.Shop:
				if (this.isSellMode)
				{
					DressOnOff();
				}
				else
				{
					// A purchase needs the item's slot in the hero dialog; without one nothing is
					// bought, and the dialog simply closes.
					HeroDialogSlot slot = Game.GUI.HeroDialog.GetSlot(this.itemModel);
					
					if (slot != null)
					{
						close = false;
						
						Game.Model.CurrentHero.Spend(this.itemModel.BuyPrice, true, () =>
						{
							Game.Settings.Sound.GUI.Buy.Play();
							// The shop slot is emptied first. The item then goes to the drop slot
							// of an active drag, or straight into the hero's items.
							slot.SetItem(null);
							
							if (Game.GUI.ItemDialog.DragSlot != null)
							{
								Game.GUI.ItemDialog.DragSlot.EndDrop();
								Game.GUI.ItemDialog.DropSlot.SetItem(this.itemModel);
							}
							else
							{
								Game.Model.CurrentHero.AddItem(this.itemModel);
							}
							
							this.dialog.Close();
						},
						() =>
						{
							// On a failed payment the result is set to NoMoney just long enough
							// for the recursive call to show the message, then restored to OK so
							// the next click retries.
							result = ResultType.NoMoney;
							OnAcceptClick();
							result = ResultType.OK;
						});
					}
				}
				break;
			case HeroDialog.HeroDialogType.Workshop:
				// The lambda captures close. RemoveItemWithChange calls the lambda synchronously,
				// so close is already false at the check below whenever a repair was started.
				RemoveItemWithChange((slot) =>
				{
					close = false;
					
					Game.Model.CurrentHero.Spend(this.itemModel.RepairPrice, true, () =>
					{
						Game.GUI.HeroDialog.Repair(this.itemModel, slot);
						this.dialog.Close();
					},
					() =>
					{
						result = ResultType.NoMoney;
						OnAcceptClick();
						result = ResultType.OK;
					});
				});
				break;
			}
			
			if (close)
			{
				this.dialog.Close();
			}
			
			break;
		}
	}

	/// <summary>
	/// Drops the item in the inventory or sells it in a shop, ends any active drag in the shop
	/// case, and always closes the dialog, whether or not a slot was found.
	/// </summary>
	void OnDropClick()
	{
		switch (Game.GUI.HeroDialog.Type)
		{
		case HeroDialog.HeroDialogType.Inventory:
			HeroDialogSlot slot = Game.GUI.HeroDialog.GetSlot(this.Item);
			
			if (slot == null)
			{
				slot = Game.GUI.ToolsPanel.GetSlot(this.Item);
			}
			
			if (slot != null)
			{
				slot.Drop();
				Game.Settings.Sound.GamePlay.ItemDrop.Play();
			}
			break;
		case HeroDialog.HeroDialogType.Shop:
			
			RemoveItemWithChange((slot) =>
			{
				Game.Settings.Sound.GUI.Sell.Play();
				// The hero earns the item's sell price, and the same amount is added to the sell
				// achievement.
				Game.Model.CurrentHero.Earn(itemModel.SellPrice);
				Game.Model.Achievements.Sell.AddValue(itemModel.SellPrice.Value);

				slot.SetItem(null);
			});
			
			if (Game.GUI.ItemDialog.DragSlot != null)
			{
				Game.GUI.ItemDialog.DragSlot.EndDrop();
			}
			break;
		}
		
		this.dialog.Close();
	}
	
	void OnCancelClick()
	{
		this.dialog.Close();
	}

	/// <summary>
	/// Ends any drag still in progress when the dialog closes.
	/// </summary>
	public void OnClosed()
	{
		if (Game.GUI.ItemDialog.DragSlot != null)
		{
			Game.GUI.ItemDialog.DragSlot.EndDrop();
		}
	}
	
	protected override void Update()
	{
		base.Update();
		
		// Cubing the parent alpha makes the previews fade in late: an alpha of 0.5 gives 0.125.
		float visibility = this.parentCanvas.alpha;
		
		visibility = visibility * visibility * visibility;

		// Both previews sway around the vertical axis: by default up to 2 degrees, a sword up to
		// 20, and a ring or amulet up to 14.
		float angle = Mathf.Sin(Time.time) * 2f;
		
		if (this.Item != null && this.Item.ItemSettings == Game.Settings.Items.Sword)
		{
			angle = Mathf.Sin(Time.time) * 20;
		}
		
		if (this.Item != null)
		{
			if (this.Item.ItemSettings == Game.Settings.Items.Ring ||
				this.Item.ItemSettings == Game.Settings.Items.Amulet)
			{
				angle *= 7;
			}
		}

		if (this.itemView != null)
		{
			this.itemView.Alpha = visibility;
			this.itemView.transform.localEulerAngles = new Vector3(0, angle, 0);
		}

		if (this.itemViewShadow != null)
		{
			this.itemViewShadow.Alpha = visibility;
			this.itemViewShadow.transform.localEulerAngles = new Vector3(0, angle, 0);
		}
	}
	
	public Button CloseButton
	{
		get
		{
			return this.cancelButton;
		}
	}
	
	public Button AcceptButton
	{
		get
		{
			return this.acceptButton;
		}
	}
}

/*
 * Drives one cell of the hero inventory screen. It holds the displayed item model and two views
 * spawned from it: the item itself and a black, offset shadow copy. Each frame it fades the rarity
 * backgrounds, wear flag, repair icon, price and count. Moving an item between lists goes through
 * SetItem, which takes the old model out of the matching shop, repair, belt, equipped or bag list,
 * puts the new one in, rebuilds the views through SetItemModel and refreshes the dependent panels.
 * During a drag, OnDrop on the target slot either opens a buy, sell or repair dialog through the
 * source slot's ShowItemDialog, or swaps both slots once CheckNewSlotItem accepts each direction.
 * Clicks open the same dialog, confirm a repair or fire a belt scroll or potion, and Drop places a
 * copy of the item on a free neighbouring dungeon cell.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cлот в диалоге инвентаря. Может контролировать броню, оружие, сумку для предметов или пояс для скроллов и бутылочек.
/// </summary>
public class HeroDialogSlot : GameBehaviour
{
	#region SlotType
	
	/// <summary>
	/// Тип слота.
	/// </summary>
	public enum SlotType
	{
		/// <summary>
		/// Неопределенный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Слот, показывающий вещи, которые есть у героя.
		/// </summary>
		Hero,
		/// <summary>
		/// Слот, показывающий вещи, которые в сумке.
		/// </summary>
		Bag,
		/// <summary>
		/// Слот, показывающий вещи, которые есть в магазине.
		/// </summary>
		Shop,
		/// <summary>
		/// Слот, показывающий вещи, которые есть в поясе.
		/// </summary>
		Tool,
		/// <summary>
		/// Слот, показывающий вещь, которую чинит герой.
		/// </summary>
		Repair,
		/// <summary>
		/// Неинтерактивный слот.
		/// </summary>
		NonInteractive
	}
	
	#endregion
	#region Fields
	
	/// <summary>
	/// Slot name put into the message shown when a locked hero slot is clicked or targeted.
	/// </summary>
	[SerializeField]
	private LocalizedString slotName = default(LocalizedString);
    /// <summary>
    /// Container for both spawned item views. Drag and swap animations move it and then return it
    /// to itemPosition.
    /// </summary>
    [SerializeField]
    HeroDialogSlotItem item;
    /// <summary>
    /// Toggled by ShowSlot during a drag. The allowed highlight shows when the slot's ItemSettings
    /// equals the dragged item's and the slot is unlocked; the denied highlight shows in every
    /// other case.
    /// </summary>
    [SerializeField]
    Hilight drop_denied_hilight;
    [SerializeField]
    Hilight drop_allowed_hilight;
    /// <summary>
    /// Equipment kind the slot accepts. It also selects the hero list SetItem writes to: the
    /// default scroll settings mean the belt, any other non-null value means the equipped items,
    /// and null means the bag.
    /// </summary>
    [SerializeField]
    ItemSettings itemType;
    /// <summary>
    /// Overlay shown at the current visibility while the held item's Strength is zero or below.
    /// </summary>
    [SerializeField]
    Image broken;
    /// <summary>
    /// The alpha of this image is the lock state that IsLocked reads and writes.
    /// </summary>
    [SerializeField]
    Image locked;
    [SerializeField]
    Image empty;
    [SerializeField]
    Image broken_flag;
    /// <summary>
    /// Rarity backgrounds. Update fades in the one whose rarity index matches the item (brown 2,
    /// green 3, red 4, violet 5) and fades out the others.
    /// </summary>
    [SerializeField]
    Image background_red;
    [SerializeField]
    Image background_green;
    [SerializeField]
    Image background_brown;
    [SerializeField]
    Image background_violet;
    [SerializeField]
    Image repairIcon;
    /// <summary>
    /// Set once the repair icon has received its own material instance, so that instance is created
    /// at most once per slot.
    /// </summary>
    bool repairIconHasMaterial;
    [SerializeField]
    Sprite repairRedSprite;
    /// <summary>
    /// Captured in Awake from the icon's initial sprite. It is restored whenever the item needs
    /// repair but does not have to be repaired.
    /// </summary>
    Sprite repairSprite;
    [SerializeField]
    Image arrowIcon;
    /// <summary>
    /// Set by SetItemModel from the hero dialog's arrow flag. Update shows the arrow only while the
    /// repair icon is not claiming the spot.
    /// </summary>
    bool showArrow;
	[SerializeField]
	Image priceImage;
	/// <summary>
	/// Found in Awake under priceImage. It stays null when there is no price image, and every price
	/// step then skips it.
	/// </summary>
	Text priceText;
	[SerializeField]
	Text countText;
    [SerializeField]
    Image coinImage;
    /// <summary>
    /// Raised by 100 sort orders for the duration of a drag.
    /// </summary>
    [SerializeField]
    CanvasSortingOrder layerContent;

    /// <summary>
    /// The views' alpha is itemAlpha * fadeAlpha * visibleAlpha. itemAlpha is set from outside,
    /// fadeAlpha climbs from 0 after a faded item change, and visibleAlpha follows isVisible.
    /// </summary>
    float itemAlpha = 1;
    float fadeAlpha = 1;
    /// <summary>
    /// Cleared while a buy, sell or repair dialog holds the dragged item. EndDrop and SwapSlots set
    /// it back to true.
    /// </summary>
    bool isVisible = true;
    float visibleAlpha = 1;

	/// <summary>
	/// scaleTicks moves toward 1 while scaleUp is set and toward 0 otherwise. scaleAnimation is a
	/// one-shot pulse that PlayScaleAnimation restarts from 0.
	/// </summary>
	float scaleTicks = 1;
	float scaleAnimation = 1;
	bool scaleUp;
	
	/// <summary>
	/// Resting local position of the item container, captured in Awake before any drag moves it.
	/// </summary>
	Vector3 itemPosition;
	/// <summary>
	/// After SetItemModel, both views are non-null exactly when itemModel is non-null. ItemAlpha
	/// relies on this when it reads itemModel.
	/// </summary>
	Item itemView;
	Item itemViewShadow;
	
	/// <summary>
	/// Mask taken from the item container and shared by both views.
	/// </summary>
	SpriteRenderer mask;

	/// <summary>
	/// Price text colours. UpdatePriceText uses the red one when the hero's CheckPrice fails for
	/// the shown price.
	/// </summary>
	public readonly Color BuyPriceColor = Utils.ParseColor("331903FF");
	public readonly Color SellPriceColor = Utils.ParseColor("331903FF");
	public readonly Color RedPriceColor = Utils.ParseColor("BD0707FF");

	#endregion
	#region Properties
	
	/// <summary>
	/// Position handed to the shop, belt and bag lists when an item is added here. It is -1 until
	/// assigned.
	/// </summary>
	public int Index = -1;
	public SlotType Type;
	
	ItemModel itemModel;
	/// <summary>
	/// Old views still fading out after a faded change. Update lowers their alpha and destroys each
	/// one when it reaches zero. The list is created on first use.
	/// </summary>
	List<Item> fadeItems;
	
	public ItemSettings ItemType
	{
		get 
		{ 
			return itemType; 
		}
	}
	
	/// <summary>
	/// The setter only rebuilds the views, without a fade. Unlike SetItem, it changes no hero or
	/// shop list.
	/// </summary>
	public ItemModel ItemModel
	{
		get 
		{ 
			return itemModel; 
		}
		set
		{ 
			SetItemModel( value, false);
		}
	}
	
	public bool IsVisible
	{
		get { return isVisible; }
		set { isVisible = value; }
	}

	#endregion
	#region MonoBehaviour methods
	
	/// <summary>
	/// Caches the mask, repair sprite, price text and resting position. It hides the repair and
	/// arrow icons and turns off their raycast targets, so pointer events pass them by.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		mask = item.GetComponentInChildren<SpriteRenderer>();

		if (repairIcon != null)
		{
			repairSprite = repairIcon.sprite;
			repairIcon.SetAlpha( 0);
			repairIcon.raycastTarget = false;
		}
		if (arrowIcon != null)
		{
			arrowIcon.SetAlpha( 0);
			arrowIcon.raycastTarget = false;
		}

		if (priceImage != null)
		{
			priceText = priceImage.GetComponentInChildren<Text>();
		}

		itemPosition = item.transform.localPosition;
	}
	
	#endregion
	#region Scroll animation methods
	
	void AddFadeItem( Item item)
	{
		if (fadeItems == null)
		{
			fadeItems = new List<Item>();
		}
		fadeItems.Add( item);
	}

    /// <summary>
    /// With fade, old views go to the fade list and the new ones start at fadeAlpha 0, so Update
    /// crossfades over 0.35 s. Without fade, old views are destroyed at once and the new ones
    /// appear fully opaque.
    /// </summary>
    public void SetItemModel(ItemModel value, bool fade)
    {
        // The arrow is cleared first, so it stays hidden unless the new model turns it back on.
        showArrow = false;
        if (itemView != null)
        {
            if (fade)
            {
                AddFadeItem(itemView);
            }
            else
            {
                Destroy(itemView.gameObject);
            }
        }
        if (itemViewShadow != null)
        {
            if (fade)
            {
                AddFadeItem(itemViewShadow);
            }
            else
            {
                Destroy(itemViewShadow.gameObject);
            }
        }
        // The model is stored before the views are built, because ItemAlpha below reads itemModel.
        itemModel = value;
        itemView = null;
        itemViewShadow = null;
        if (itemModel != null)
        {
            if (fade)
            {
                fadeAlpha = 0;
            }
            else
            {
                fadeAlpha = 1;
            }
            // Two instances of the model's template are spawned. The shadow has effects turned off
            // and is tinted black further down.
            itemView = (Item)Instantiate(itemModel.TemplateSettings.Template);
            itemView.Type = ItemViewType.HeroDialog;
            itemView.Model = itemModel;
            itemViewShadow = (Item)Instantiate(itemModel.TemplateSettings.Template);
            itemViewShadow.UseEffect = false;
            itemViewShadow.Type = ItemViewType.HeroDialog;
            itemViewShadow.Model = itemModel;
            item.AddChild(itemView);
            item.AddChild(itemViewShadow);
            itemViewShadow.Color = new Color(0, 0, 0);
            itemView.Mask = itemViewShadow.Mask = mask;
            // Shadow order 50 sits below item order 55. OnBeginDrag raises both by 100, and
            // OnEndDrag restores these exact values.
            itemView.SetSortingOrder(55);
            itemViewShadow.SetSortingOrder(50);

            // A repair slot starts its views at scale 2, with scaleTicks already at 1 and scaleUp
            // set, so UpdateAnimation keeps them enlarged.
            if (Type == SlotType.Repair)
            {
                scaleUp = true;
                scaleTicks = 1;
                itemView.transform.localScale = itemViewShadow.transform.localScale = new Vector3(2, 2, 2);
            }
            itemView.transform.localPosition = new Vector3(0, 0, -100);
            // The shadow is shifted 7 units right and 7 down and placed at z -50, behind the item
            // at -100.
            itemViewShadow.transform.localPosition = new Vector3(7, -7, -50);
            // Reapplies the current alpha factors to the new views. With fade this makes them
            // invisible, because fadeAlpha is 0.
            ItemAlpha = itemAlpha;

            // A shop dialog shows the buy price in shop slots and the sell price everywhere else.
            // A workshop shows the repair price. Other dialog types leave the text unchanged.
            switch (Game.GUI.HeroDialog.Type)
            {
                case HeroDialog.HeroDialogType.Shop:
                    if (priceText != null)
                    {
                        if (Type == SlotType.Shop)
						{
							priceText.text = itemModel.BuyPrice.ToString();
						}
						else
						{
							priceText.text = itemModel.SellPrice.ToString();
						}
                    }
                    break;
                case HeroDialog.HeroDialogType.Workshop:
					if (priceText != null)
					{
						priceText.text = itemModel.RepairPrice.ToString();
					}
                    break;
            }
            
            if (arrowIcon != null)
            {
                if (Game.GUI.HeroDialog.GetArrowFlag( value))
                {
                    showArrow = true;
                }
            }
        }
    }

    /// <summary>
    /// Only recolours the price. SetItemModel writes the number. Because this runs every Update,
    /// the colour follows the hero's money as it changes.
    /// </summary>
    private void UpdatePriceText()
    {
        if (priceText != null && itemModel != null)
        {
            switch (Game.GUI.HeroDialog.Type)
            {
                case HeroDialog.HeroDialogType.Shop:
                    if (Type == SlotType.Shop)
                    {
                        if (!Game.Model.CurrentHero.CheckPrice(itemModel.BuyPrice))
                        {
                            priceText.SetColorOnly(RedPriceColor);
                        }
                        else
                        {
                            priceText.SetColorOnly(BuyPriceColor);
                        }
                    }
                    else
                    {
                        priceText.SetColorOnly(SellPriceColor);
                    }
                    break;
                case HeroDialog.HeroDialogType.Workshop:
                    if (!Game.Model.CurrentHero.CheckPrice(itemModel.RepairPrice))
                    {
                        priceText.SetColorOnly(RedPriceColor);
                    }
                    else
                    {
                        priceText.SetColorOnly(SellPriceColor);
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Example: itemAlpha 1, fadeAlpha 0.5 and visibleAlpha 0.8 give both views an alpha of 0.4.
    /// </summary>
    public float ItemAlpha
    {
        get { return itemAlpha; }
        set
        {
            itemAlpha = value;
            if (itemView != null)
            {
				// An item with no strength left is fully hidden, except in the repair slot, which
				// must still show it.
				if (itemModel.Strength > 0 || Type == SlotType.Repair) 
				{
					itemView.Alpha = itemAlpha * fadeAlpha * visibleAlpha;
					itemViewShadow.Alpha = itemAlpha * fadeAlpha * visibleAlpha;
				}
				else
				{
					itemView.Alpha = 0;
					itemViewShadow.Alpha = 0;
				}
            }
        }
    }

	/// <summary>
	/// Lock state is stored in the alpha of the locked image. A slot without that image is never
	/// locked, and setting the property does nothing.
	/// </summary>
	public bool IsLocked
	{
		get
		{
            if (locked == null)
            {
                return false;
            }
            return locked.color.a > 0;
        }
		set
		{
			if (locked != null)
			{
				if (value)
				{
                    locked.color = new Color(locked.color.r, locked.color.g, locked.color.b, 1);
                }
				else
				{
                    locked.color = new Color(locked.color.r, locked.color.g, locked.color.b, 0);
                }
			}
		}
	}

    #endregion
    #region Drag and Drop methods

    public void OnDropOverBegin(DropEventArgs e)
    {

    }

    public void OnDropOverEnd(EventArgs e)
    {

    }

    /// <summary>
    /// Dragging is refused from repair and non-interactive slots, in the repair dialog, from a
    /// locked slot, and while the tutorial arrow points at a dialog item or the repair item.
    /// Otherwise the slot must hold an item.
    /// </summary>
    public bool IsDragAllowed
    {
        get 
        {
            if (Type == SlotType.Repair || Type == SlotType.NonInteractive)
            {
                return false;
            }
            if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Repair)
            {
                return false;
            }
            if (IsLocked)
            {
                return false;
            }
			if (Game.TutorialSystem.CurrentTutorial != null)
			{
                if (Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.GuiObject)
				{
                    if (Game.TutorialSystem.CurrentTutorial.GuiObject == TutorialSettings.GuiObjects.ItemInHeroDialog ||
                        Game.TutorialSystem.CurrentTutorial.GuiObject == TutorialSettings.GuiObjects.RepairItem)
					{
						return false;
					}
                }
            }
            return ItemModel != null; 
        }
    }

    /// <summary>
    /// An occupied repair slot takes no drop. A locked hero slot still passes this check, so the
    /// refusal and its message come later from CheckNewSlotItem.
    /// </summary>
    public bool IsDropAllowed
    {
        get
        {
            if (Type == SlotType.NonInteractive)
            {
                return false;
            }
            if (Type == SlotType.Repair && itemModel != null)
            {
                return false;
            }
            if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Repair)
            {
                return false;
            }
            if (IsLocked && Type != SlotType.Hero)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Moves the item container by -100 on z and raises the sort orders by 100 so the dragged item
    /// draws above other slots. The z offset is undone when EndDrop or SwapSlots moves the
    /// container back to itemPosition.
    /// </summary>
    public void OnBeginDrag( CancelEventArgs e)
    {
        item.transform.localPosition += new Vector3(0, 0, -100);

        // Highlights the target slots for the dragged model through each slot's ShowSlot.
        Game.GUI.HeroDialog.ShowItemSlots(ItemModel);
        if (itemView != null)
        {
            itemView.SetSortingOrder(155);
        }
        if (itemViewShadow != null)
        {
            itemViewShadow.SetSortingOrder(150);
        }
        if (layerContent != null)
        {
            layerContent.OrderInLayer += 100;
        }
        // The repair slot's enlarged scale shrinks back while the item is being dragged.
        scaleUp = false;
    }

    /// <summary>
    /// Reverses the sort-order changes made by OnBeginDrag. Calling it without a matching begin
    /// would push the orders 100 below their base values.
    /// </summary>
    public void OnEndDrag( EventArgs e)
    {
        Game.GUI.HeroDialog.HideItemSlots();
        if (itemView != null)
        {
            itemView.SetSortingOrder(55);
        }
        if (itemViewShadow != null)
        {
            itemViewShadow.SetSortingOrder(50);
        }
        if (layerContent != null)
        {
            layerContent.OrderInLayer -= 100;
        }
        if (Type == SlotType.Repair)
        {
            scaleUp = true;
        }
    }

    /// <summary>
    /// Установить предмет в слот
    /// </summary>
    /// <param name="item">Предмет для установки</param>
    /// <param name="fade">Плавно скрыть старый и показать новый предмет</param>
    /// <param name="zipItems">Передается при снятии предмета с героя</param>
    public void SetItem(ItemModel item, bool fade = true, bool zipItems = true)
    {
        // Only a change to an equipped item counts toward the achievement check.
        bool heroChanged = false;

        // The slot Type is tested before itemType. A shop or repair slot therefore never writes to
        // a hero equipment list, whatever its itemType is.
        if (ItemModel != null)
        {
            if (Type == SlotType.Shop)
            {
                Game.GUI.HeroDialog.Character.RemoveShopItem(ItemModel);
            }
            else if (Type == SlotType.Repair)
            {
                Game.Model.CurrentHero.RepairItems.Remove(ItemModel);
            }
            else if (itemType == Game.Settings.Scrolls.Default)
            {
                Game.Model.CurrentHero.RemoveToolItem(ItemModel);
            }
            else if (itemType != null)
            {
                // zipItems is false during a swap and true otherwise. SwapSlots relies on this
                // when it empties both slots before refilling them.
                Game.Model.CurrentHero.RemoveHeroItem(ItemModel, zipItems);
            }
            else
            {
                Game.Model.CurrentHero.RemoveBagItem(ItemModel);
            }

            // The old views are dropped here. Without an incoming item, the slot then shows as
            // empty.
            SetItemModel(null, fade);
        }

        if (item != null)
        {
            if (Type == SlotType.Shop)
            {
                Game.GUI.HeroDialog.Character.AddShopItem(item, Index);
            }
            else if (Type == SlotType.Repair)
            {
                Game.Model.CurrentHero.RepairItems.Add(item);
            }
            else if (itemType == Game.Settings.Scrolls.Default)
            {
                Game.Model.CurrentHero.AddToolItem(item, Index);
            }
            else if (itemType != null)
            {
                Game.Model.CurrentHero.AddHeroItem(item);
                heroChanged = true;
            }
            else
            {
                Game.Model.CurrentHero.AddBagItem(item, Index);
            }

            // Index fixes the list position for shop, belt and bag slots. Equipped and repair
            // items are added without a position.
            SetItemModel(item, fade);
        }

        if (heroChanged)
        {
            Game.GUI.HeroDialog.CheckAchivement();
        }
        // Changing the bag item refreshes the whole hero dialog. Changing the belt item refreshes
        // the tools panel.
        if (itemType == Game.Settings.Items.Bag)
        {
            Game.GUI.HeroDialog.Refresh();
        }
        else if (itemType == Game.Settings.Items.Belt)
        {
            Game.GUI.ToolsPanel.Refresh();
        }
        if (Game.Dangeon.Player != null)
        {
            Game.Dangeon.Player.Refresh();
        }
        // These refreshes run on every call, including one that only empties the slot.
        Game.GUI.HeroDialog.RefreshHero();
        Game.GUI.LeftTop.RefreshHeroes();
        Game.GUI.ToolsPanel.UpdateCount();
    }

    /// <summary>
    /// Слот должен обработать выпавший над ним предмет.
    /// </summary>
    /// <param name="e">Аргументы события. Содержит ссылку на перетаскиваемый объект.</param>
    public void OnDrop( DropEventArgs e)
    {
        ItemModel swap_in = null;
        // The source slot is found by walking up from the dragged object. Its Type, compared with
        // this slot's Type, decides between a dialog and a direct swap.
        HeroDialogSlot slot = e.DragObject.GetComponentInParent<HeroDialogSlot>();
        switch (Game.GUI.HeroDialog.Type)
        {
            case HeroDialog.HeroDialogType.Shop:
                // если это предметы в магазине и кладем в инвентарь - показать диалог
                if (slot.Type == SlotType.Shop && Type != SlotType.Shop)
                {
                    // Buying needs an empty target slot. An occupied one cancels the drop, and the
                    // item snaps back.
                    if (itemModel == null)
                    {
                        if (slot.ShowItemDialog(this))
                        {
                            // The dragged item is hidden in its source slot while the dialog is
                            // open. EndDrop shows it again.
                            slot.isVisible = false;
                        }
                        else
                        {
                            e.IsCancel = true;
                        }
                    }
                    else
                    {
                        e.IsCancel = true;
                    }
                    return;
                }
                // если это предметы в инвентаре и кладем в магазин - показать диалог
                else if (slot.Type != SlotType.Shop && Type == SlotType.Shop)
                {
                    if (slot.ShowItemDialog(this))
                    {
                        slot.isVisible = false;
                    }
                    else
                    {
                        e.IsCancel = true;
                    }
                    return;
                }
                break;
            case HeroDialog.HeroDialogType.Workshop:
                // если это нормальные предметы и кладем в слот починки - показать диалог
                if (slot.Type != SlotType.Repair && Type == SlotType.Repair)
                {
                    if (slot.ShowItemDialog(this))
                    {
                        slot.isVisible = false;
                    }
                    else
                    {
                        e.IsCancel = true;
                    }
                    return;
                }
                // если это предметы починки и кладем в инвентарь - запомнить предмет и поменять слоты
                else if (slot.Type == SlotType.Repair && Type != SlotType.Repair)
                {
                    swap_in = slot.ItemModel;
                }
                break;
        }
        
        // Reached by every drag that needs no dialog. Update(10) passes a 10-second delta, far
        // beyond every fade time of 0.25 to 0.35 s, so both slots jump straight to their final
        // alpha and scale.
        if (SwapSlots(slot))
        {
            Update(10);
            slot.Update(10);
        }
        else
        {
            e.IsCancel = true;
        }
    }

    /// <summary>
    /// Restores visibility and snaps the container back to its resting position, for example after
    /// a dialog closes.
    /// </summary>
    public void EndDrop()
    {
        isVisible = true;
        item.Move( itemPosition, true);
    }

    #endregion
    #region Check slot methods

    /// <summary>
    /// Проверить, можно ли вложить предмет в слот
    /// </summary>
    /// <param name="newItem">Предмет для проверки</param>
    /// <param name="withMessages">Показывать сообщения о причине отказа</param>
    /// <returns></returns>
    public bool CheckNewSlotItem(ItemModel newItem, bool withMessages = false)
    {
        // newItem may be null, which means this slot would become empty. SwapSlots calls this once
        // for each side of a swap.
        if (IsLocked)
        {
            if (Type == SlotType.Hero)
            {
                // Names the first hero who is not the current one. This message is shown even when
                // withMessages is false.
                foreach (HeroModel hero in Game.Model.Heroes)
                {
                    if (hero != Game.Model.CurrentHero)
                    {
                        Game.GUI.Message.ShowMessage(String.Format(Strings.Messages.ItemOnlyFor, slotName, hero.HeroSettings.Name), 0);
                        break;
                    }
                }
            } 
            return false;
        }
        // A slot without itemType (a bag slot) accepts anything, including nothing.
        if (itemType == null)
        {
            return true;
        }
        // A belt slot accepts a scroll or nothing, with no strength, level or stat check.
        if (itemType == Game.Settings.Scrolls.Default)
        {
            return newItem == null || newItem.ItemSettings is ScrollSettings;
        }
        // In the dungeon, the swap must leave health at 1 or more. Example: with health 5, taking
        // off an item with Health 6 and putting nothing on gives -1, so the change is refused.
        if (Game.IsDangeon)
        {
            int health = Game.Model.CurrentHero.Health;
            if (itemModel != null)
            {
                health -= itemModel.Health;
            }
            if (newItem != null)
            {
                health += newItem.Health;
            }
            if (health < 1)
            {
                if (withMessages)
                {
                    Game.GUI.Message.ShowMessage(Strings.Messages.PlayerWillDie, 0);
                }
                return false;
            }
            // The turns counter may reach 0 but not drop below it. Example: 3 turns left, taking
            // off an item with TurnsBase 5 gives -2, so the change is refused.
            int turnsLeft = Game.Model.CurrentHero.TurnsLeft;
            if (itemModel != null)
            {
                turnsLeft -= itemModel.TurnsBase;
            }
            if (newItem != null)
            {
                turnsLeft += newItem.TurnsBase;
            }
            if (turnsLeft < 0)
            {
                if (withMessages)
                {
                    Game.GUI.Message.ShowMessage(Strings.Messages.PlayerWillExit, 0);
                }
                return false;
            }
        }
        if (newItem != null)
        {
            // A worn-out item (strength 0 or below) cannot be equipped, and no message is shown.
            if (newItem.Strength <= 0)
            {
                return false;
            }
            // The kind must match the slot exactly. This refusal is also silent.
            if (itemType != newItem.ItemSettings)
            {
                return false;
            }
            if (newItem.GetMinimumLevel() > Game.Model.CurrentHero.Level)
            {
                if (withMessages)
                {
                    Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.NoLevelToEquip, newItem.GetMinimumLevel()), 0);
                }
                return false;
            }
            // A new bag must fit the items already carried. Example: 5 filled bag cells and a bag
            // whose FirstBonusValue is 4 are refused; 4 filled cells pass.
            if (newItem.ItemSettings == Game.Settings.Items.Bag)
            {
                int itemsCount = 0;
                foreach (ItemModel item in Game.Model.CurrentHero.BagItems)
                {
                    if (item != null)
                    {
                        itemsCount++;
                    }
                }
                if (itemsCount > newItem.FirstBonusValue)
                {
                    if (withMessages)
                    {
                        Game.GUI.Message.ShowMessage(Strings.Messages.ToSmallBag, 0);
                    }
                    return false;
                }
            }
            else if (newItem.ItemSettings == Game.Settings.Items.Belt)
            {
                int itemsCount = 0;
                foreach (ItemModel item in Game.Model.CurrentHero.ToolItems)
                {
                    if (item != null)
                    {
                        itemsCount++;
                    }
                }
                if (itemsCount > newItem.FirstBonusValue)
                {
                    if (withMessages)
                    {
                        Game.GUI.Message.ShowMessage(Strings.Messages.ToSmallBelt, 0);
                    }
                    return false;
                }
            }
            return true;
        }
        // From here on newItem is null. The bag and belt slots may never be left empty.
        if (itemType == Game.Settings.Items.Bag)
        {
            if (withMessages)
            {
                Game.GUI.Message.ShowMessage(Strings.Messages.NoBag, 0);
            }
            return false;
        }
        if (itemType == Game.Settings.Items.Belt)
        {
            if (withMessages)
            {
                Game.GUI.Message.ShowMessage(Strings.Messages.NoBelt, 0);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Поменять местами предметы в двух слотах.
    /// </summary>
    /// <param name="slot">Слот, из которого пришел предмет.</param>
    /// <returns></returns>
    public bool SwapSlots(HeroDialogSlot slot, bool fast = false)
    {
        // Both directions must pass before anything changes, so a refused swap leaves both slots
        // untouched.
        if (CheckNewSlotItem(slot.ItemModel, true) && slot.CheckNewSlotItem(ItemModel, true))
        {
            ItemModel fromThis = ItemModel;
            ItemModel fromSlot = slot.ItemModel;

            // This slot's container jumps to the other slot's position and animates home. Its own
            // old position is kept for the other side.
            Vector3 pos = item.transform.position;
            item.transform.position = slot.item.transform.position;
            item.Move(itemPosition, fast);

            // Both slots are emptied before either is refilled, so no item sits in two lists at
            // the same time.
            SetItem(null, false, false);
            slot.SetItem(null, false, false);

            SetItem(fromSlot, false, true);
            slot.SetItem(fromThis, false, true);
            // An incoming item animates from this slot's old position. If the other slot ends up
            // empty, its container just snaps home.
            if (fromThis != null)
            {
                slot.item.transform.position = pos;
                slot.item.Move(slot.itemPosition, fast);
            }
            else
            {
                slot.item.Move(slot.itemPosition, true);
            }
            isVisible = true;
            slot.isVisible = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Показать диалог перетаскивания вещи.
    /// </summary>
    /// <param name="dropSlot">Слот, куда перетаскивают предмет.</param>
    /// <returns>Возвращает <c>False</c>, если предмет нельзя перетащить, иначе - <c>True</c>.</returns>
    public bool ShowItemDialog( HeroDialogSlot dropSlot)
    {
        // Returns false only when the workshop refuses the item. Every other path returns true,
        // including a scroll whose check reports an error.
        if (ItemModel != null)
        {
            if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop)
            {
                // Only one item can be at the forger at a time.
                if (Game.GUI.HeroDialog.RepairItem.ItemModel != null)
                {
                    Game.GUI.Message.ShowMessage( Strings.Messages.ForgerBusy, 0);
                    return false;
                }
                if (!ItemModel.CanRepair)
                {
                    Game.GUI.Message.ShowMessage(string.Format( Strings.Messages.CanNotRepair, ItemModel.GetName(true,true)), 0);
                    return false;
                }
                if (!ItemModel.NeedRepair)
                {
                    Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.NoNeedRepair, ItemModel.GetName(true,true)), 0);
                    return false;
                }
            }
            // With the dialog closed in the dungeon, a belt item is used directly instead of being
            // inspected.
            if (itemType == Game.Settings.Scrolls.Default && Game.IsDangeon && !Game.GUI.HeroDialog.IsOpen)
            {
                if (!Game.GUI.HeroDialog.IsOpen && Game.Dangeon.CurrentRoom.Controller.CanMovePlayer())
                {
                    ScrollSettings settings = ItemModel.ItemSettings as ScrollSettings;
                    var action = settings.GetComponent<ScrollAction>();
                    // A non-null string from Check is the refusal message shown to the player.
                    string error = action.Check();
                    if (error != null)
                    {
                        Game.GUI.Message.ShowMessage(error, 0);
                    }
                    else if (!action.IsShowScrollWindow)
                    {
						if (Game.TutorialSystem.CurrentTutorial != null)
						{
							if (Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.GuiObject)
							{
								if (Game.TutorialSystem.CurrentTutorial.GuiObject == TutorialSettings.GuiObjects.HealthBottle)
								{
									Game.TutorialSystem.ComplateTutorial();
								}
							}
						}
						// Actions that need no target fire at once on the player's own position.
						Game.GUI.Dangeon.HideScrollWindow();

						// Any running animation of the other kind is played back before the new
						// one starts, unless the same kind is already playing.
						if (action.IsBottle)
						{
							if (! Game.Dangeon.Player.IsBottlePlaying)
							{
								Game.Dangeon.Player.PlayScrollBack();
								Game.Dangeon.Player.PlayBottleBegin();
							}
						}
						else
						{
							if (! Game.Dangeon.Player.IsScrollPlaying)
							{
								Game.Dangeon.Player.PlayBottleBack();
								Game.Dangeon.Player.PlayScrollBegin();
							}
						}

						// The action is bound to the player controller, run on the player's cell,
						// then activated for the model.
						Game.Dangeon.Player.Controller.SetAction(itemModel, settings, action);
                        Game.Dangeon.Player.Controller.Action(Game.Dangeon.Player.Model.Position, false);
						action.OnActivate(itemModel,true);
                    }
                    else
                    {
                        // Targeted actions open the scroll window for this slot and wait there.
                        Game.GUI.Dangeon.ShowScrollWindow(this);
                    }
                }
            }
            else
            {
                // An unequipped item is compared with the first equipped item of the same
                // settings. Equipped items and workshop views show no comparison item.
                bool isHeroItem = false;
                foreach (ItemModel heroItem in Game.Model.CurrentHero.HeroItems)
                {
                    if (heroItem == ItemModel)
                    {
                        isHeroItem = true;
                        break;
                    }
                }
                Game.GUI.ItemDialog.gameObject.SetActive(true);
                Game.GUI.ItemDialog.LeftItem = ItemModel;
                if (isHeroItem || Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop)
                {
                    Game.GUI.ItemDialog.RightItem = null;
                }
                else
                {
                    ItemModel rightItem = null;
                    foreach (ItemModel heroItem in Game.Model.CurrentHero.HeroItems)
                    {
                        if (heroItem.ItemSettings == ItemModel.ItemSettings)
                        {
                            rightItem = heroItem;
                            break;
                        }
                    }
                    Game.GUI.ItemDialog.RightItem = rightItem;
                }
                Game.GUI.ItemDialog.Open();
                // DragSlot and DropSlot are set only for a drag. A plain click passes null, and
                // the dialog gets no slots to act on.
                if (dropSlot != null)
                {
                    Game.GUI.ItemDialog.DragSlot = this;
                    Game.GUI.ItemDialog.DropSlot = dropSlot;
                }

            }
        }
        return true;
    }

    /// <summary>
    /// Repairs the held model, plays the sound and refreshes the hero and player. It finishes in
    /// one step. It runs as the callback of the turn-skip logic started in OnClick.
    /// </summary>
    IEnumerator RepairCoroutine()
    {
        itemModel.Repair();
        Game.Settings.Sound.GUI.Repair.Play();
        Game.Model.CurrentHero.Refresh(true);
        Game.Dangeon.Player.Refresh();
        yield break;
    }

    /// <summary>
    /// Обработать одинарный клик по слоту.
    /// </summary>
    public bool OnClick()
    {
        // Returns true only when the click was handled as an item action. Non-interactive, empty
        // and locked hero slots return false.
        if (Type == SlotType.NonInteractive)
        {
            return false;
        }
        if (IsLocked && Type == SlotType.Hero)
		{
		    // A null check on a locked hero slot exists only to show the slot-owner message.
		    CheckNewSlotItem(null, true);
			return false;
		}

        if (itemModel == null)
        {
            return false;
        }

		// Clicking a dialog item or the repair item completes the tutorial step that points at it.
		if (Game.TutorialSystem.CurrentTutorial != null)
		{
			if (Game.TutorialSystem.CurrentTutorial.ArrowObject == TutorialSettings.TutorialObject.GuiObject)
			{
				if (Game.TutorialSystem.CurrentTutorial.GuiObject == TutorialSettings.GuiObjects.ItemInHeroDialog ||
					Game.TutorialSystem.CurrentTutorial.GuiObject == TutorialSettings.GuiObjects.RepairItem)
				{
					Game.TutorialSystem.ComplateTutorial();
				}
			}
		}
		
		Game.Settings.Sound.GUI.Click.Play();
        // In the repair dialog, a click asks for confirmation. On yes, it closes the dialog and
        // spends a turn with RepairCoroutine as the completion step.
        if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Repair)
        {
            Game.GUI.ShowConfirmDialog(
                string.Format(Strings.Dialogs_ConfirmRepair.Text, itemModel.GetName(true,true)),
                Strings.Dialogs_ConfirmRepair.Yes,
                Strings.Dialogs_ConfirmRepair.No,
                delegate
                {
                    Game.GUI.HeroDialog.Close();
                    Game.GUI.Dangeon.ActivateScrollWindow();
                    Game.Dangeon.Player.Controller.CalcSkipTurnLogic(false, true, RepairCoroutine);

                },
                null
            );
        }
        else if (Type != SlotType.Repair)
        {
            // A click on the repair slot itself does nothing more than play the click sound.
            ShowItemDialog(null);
        }
        return true;
    }

    /// <summary>
    /// Обработать двойной клик по слоту.
    /// </summary>
    public void OnDoubleClick()
    {
    }

    #endregion
    #region Drop item methods

    /// <summary>
    /// Runs only if the slot may be left empty, which reuses the dungeon health and turn checks and
    /// the bag and belt rules. The dialog closes whenever the check passes.
    /// </summary>
    public void Drop( bool fade = true)
	{
		if (CheckNewSlotItem( null, true))
		{
			PlayerModel player = Game.Dangeon.Model.Player;
            // The four side cells are tried first and the four diagonal cells only if all the side
            // cells are taken.
            if (DropItem(player.Position,dropOffset1) || DropItem(player.Position, dropOffset2))
            {
				SetItem(null, fade);
			}
			else
			{
				// If no cell is free, a copy still goes into the room with a jump animation and a
				// cannot-drop message, and this slot keeps its item.
				ItemModel newItem = BaseModel.Clone(ItemModel);
				newItem.IsVisible = true;
				newItem.IsExists = true;
				var itemView = Game.Dangeon.CurrentRoom.AddItem(newItem);
				itemView.Controller.JumpAnimation(Game.Dangeon.Player.transform.localPosition,
					Game.Dangeon.Player.transform.localPosition + new Vector3(70, 0, 0));
				Game.Dangeon.Player.ShowFlowMessage(Strings.FlowMessages.CanNotDrop + "\n" + newItem.GetName(true, true));
			}
			Game.GUI.HeroDialog.Close();
		}
    }

    /// <summary>
    /// Offsets to the four cells sharing a side with the player.
    /// </summary>
    static readonly Point[] dropOffset1 = new Point[]
    {
        new Point(-1, 0),new Point(1, 0),new Point(0, -1),new Point(0, 1)
    };
    /// <summary>
    /// Offsets to the four diagonal cells.
    /// </summary>
    static readonly Point[] dropOffset2 = new Point[]
    {
        new Point(-1, -1), new Point(1, 1), new Point(1, -1), new Point(-1, 1)
    };

    /// <summary>
    /// Tries the offsets in a random rotation and drops a copy of the item on the first free cell.
    /// Returns false when every candidate cell is taken.
    /// </summary>
    bool DropItem( Point playerPos, Point[] offsets)
    {
        int startPos = Utils.Random.Next();
        for (int i = 0; i < offsets.Length; i++)
        {
            // Example: with startPos 6 and four offsets, the order is 2, 3, 0, 1.
            Point offset = offsets[(i+startPos) % offsets.Length];
            Point pos = playerPos + offset;
            bool isEmpty = true;
            foreach (DangeonObjectModel model in Game.Dangeon.CurrentRoom.Model[pos])
            {
                // Any item, obstacle, unit or wall makes the cell unusable.
                if (model.IsItem || model.IsObstacle || model.IsUnit || model.IsWall)
                {
                    isEmpty = false;
                    break;
                }
            }
            if (isEmpty)
            {
                // The room receives a copy. The caller empties the slot after a true result.
                ItemModel newItem = BaseModel.Clone(ItemModel);
                newItem.IsVisible = true;
                newItem.IsExists = true;
                Item itemView = Game.Dangeon.CurrentRoom.AddItem(newItem);
                // Registered both as a view and in the room model, so the cell counts as taken for
                // later drops.
                Game.Dangeon.CurrentRoom.Model.AddItem(newItem, pos);
                itemView.Controller.JumpToPosition(Game.Dangeon.Player.transform.localPosition, Room.GetBlockPosition(pos));
                Game.Dangeon.Player.ShowFlowMessage(Strings.FlowMessages.Drop + "\n" + newItem.GetName(true, true));
                return true;
            }

        }
        return false;
    }

    #endregion
    #region Update Methods
	
	void SetBrokenColor( Color color)
	{
        if (broken_flag != null)
        {
            broken_flag.color = color;
        }
	}

    /// <summary>
    /// Called on each slot while an item is dragged. Bag slots have a null itemType, so they always
    /// show the denied highlight.
    /// </summary>
    public void ShowSlot( ItemModel item)
    {
        bool isNice = itemType == item.ItemSettings && !IsLocked;
        if (drop_allowed_hilight != null)
        {
            drop_allowed_hilight.IsVisible = isNice;
        }
        if (drop_denied_hilight != null)
        {
            drop_denied_hilight.IsVisible = !isNice;
        }
    }

    public void HideSlot()
    {
        if (drop_allowed_hilight != null)
        {
            drop_allowed_hilight.IsVisible = false;
        }
        if (drop_denied_hilight != null)
        {
            drop_denied_hilight.IsVisible = false;
        }
    }

    /// <summary>
    /// Advances all slot animations by the real frame time.
    /// </summary>
    protected override void Update()
	{
        base.Update();
        Update(Time.deltaTime);
    }

    /// <summary>
    /// The delta may be any size. OnDrop passes 10 to finish every fade at once.
    /// </summary>
    public void Update(float delta)
    {
		float fadeTime = 0.35f;

        // The arrow is hidden every frame and shown again below only when its conditions still
        // hold.
        if (arrowIcon != null)
        {
			arrowIcon.SetAlpha( 0);
        }
		// An empty slot shows its empty image and fades out every rarity background and overlay.
		if (itemModel == null)
		{
            SetBrokenColor(new Color(0.156862754f, 0.156862754f, 0.156862754f, 1));
            if (repairIcon != null)
			{
				repairIcon.SetAlpha( 0);
			}
            if (broken != null)
            {
                broken.color = new Color(broken.color.r, broken.color.g, broken.color.b, 0);
            }
			if (empty != null)
			{
                empty.IncraseAlpha(fadeTime, delta);
            }
            if (background_brown != null)
            {
                background_brown.DecraseAlpha(fadeTime, delta);
            }
            if (background_red != null)
            {
                background_red.DecraseAlpha(fadeTime, delta);
            }
            if (background_green != null)
            {
                background_green.DecraseAlpha(fadeTime, delta);
            }
            if (background_violet != null)
            {
                background_violet.DecraseAlpha(fadeTime, delta);
            }
            visibleAlpha = 1;
        }
        else
		{
            if (empty != null)
            {
                empty.DecraseAlpha(fadeTime, delta);
            }

            // FlowAlpha gets +delta for the background whose rarity index matches and -delta for
            // the others. Switching items crossfades the backgrounds.
            if (itemModel.RaritySettings != null)
            {
                if (background_brown != null)
				{
                    background_brown.FlowAlpha(fadeTime, itemModel.RaritySettings.Index == 2 ? delta : -delta);
                }
                if (background_green != null)
				{
                    background_green.FlowAlpha(fadeTime, itemModel.RaritySettings.Index == 3 ? delta : -delta);
                }
                if (background_red != null)
				{
                    background_red.FlowAlpha(fadeTime, itemModel.RaritySettings.Index == 4 ? delta : -delta);
                }
                if (background_violet != null)
				{
                    background_violet.FlowAlpha(fadeTime, itemModel.RaritySettings.Index == 5 ? delta : -delta);
                }
            }
            else
			{
                if (background_brown != null)
				{
                    background_brown.DecraseAlpha(fadeTime, delta);
                }
                if (background_red != null)
				{
                    background_red.DecraseAlpha(fadeTime, delta);
                }
                if (background_green != null)
				{
                    background_green.DecraseAlpha(fadeTime, delta);
                }
                if (background_violet != null)
				{
                    background_violet.DecraseAlpha(fadeTime, delta);
                }
            }

            // visibleAlpha takes 0.25 s to go fully between 0 and 1.
            if (isVisible)
            {
                visibleAlpha = Mathf.Min(1, visibleAlpha + delta / 0.25f);
            }
            else
            {
                visibleAlpha = Mathf.Max(0, visibleAlpha - delta / 0.25f);
            }

            // Wear bands colour the flag: below 10, 10 to 19, and 20 to 29 each get their own
            // tint. 30 and above use the same dark grey as an empty slot.
            int strength = itemModel.Strength;
            if (strength < 10)
            {
                SetBrokenColor(new Color(1, 0, 0, 1));
            }
            else if (strength < 20)
            {
                SetBrokenColor(new Color(0.9490196f, 0.9372549f, 0, 1));
            }
            else if (strength < 30)
            {
				SetBrokenColor( new Color(0.105882354f,0.94509804f,0.16862746f,1));
            }
            else
            {
                SetBrokenColor(new Color(0.156862754f, 0.156862754f, 0.156862754f, 1));
            }
			// Set when the repair icon takes the spot, which keeps the arrow hidden.
			bool isAlreadyJoined = false;
			if (repairIcon != null)
			{
				// The icon is reset each frame and re-shown only while the item needs repair
				// outside the shop.
				repairIcon.material.SetAdditiveFactor( 0);
				repairIcon.SetAlpha( 0);
				if (Game.GUI.HeroDialog.Type != HeroDialog.HeroDialogType.Shop)
				{
                    if (itemModel.NeedRepair)
                    {
						isAlreadyJoined = true;
                        // An item that must be repaired gets the red sprite. Otherwise the normal
                        // sprite is restored.
                        if (itemModel.MustRepair)
						{
							repairIcon.sprite = repairRedSprite;
							repairIcon.SetAlpha( visibleAlpha);
						}
						else
						{
							repairIcon.sprite = repairSprite;
							repairIcon.SetAlpha( visibleAlpha);
						}
                        if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Repair ||
                            Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop)
                        {
                            // The first pulse creates a per-slot material from the sprite shader,
                            // so the additive factor does not change a shared material.
                            if (!repairIconHasMaterial)
                            {
                                repairIcon.material = new Material(Game.Shaders.Sprites);
                                repairIconHasMaterial = true;
                            }
                            // The factor sin(t*k)+1 swings between 0 and 2. Below strength 10, k
                            // is 7 instead of 5, so the pulse is faster.
                            if (strength < 10)
                            {
                                repairIcon.material.SetAdditiveFactor(Mathf.Sin(Time.time * 7f) + 1f);
                            }
                            else
                            {
                                repairIcon.material.SetAdditiveFactor(Mathf.Sin(Time.time * 5f) + 1f);
                            }
                        }
                    }
                }
 			}
			if (!isAlreadyJoined)
			{
				if (arrowIcon != null && showArrow)
				{
					arrowIcon.SetAlpha( visibleAlpha);
				}
			}
			if (broken != null)
			{
				if (strength > 0)
				{
                    broken.color = new Color(broken.color.r, broken.color.g, broken.color.b, 0);
                }
				else
				{
                    broken.color = new Color(broken.color.r, broken.color.g, broken.color.b, visibleAlpha);
                }
			}
		}

		// The index steps back after a removal, so the element that moves into slot i is not
		// skipped.
		if (fadeItems != null)
		{
			for (int i = 0; i < fadeItems.Count; i++)
			{
				Item item = fadeItems[i];
				// Example: a 0.035 s frame lowers alpha by 0.1, so an opaque old view is gone
				// after about 10 frames.
				item.Alpha = Mathf.Max( 0, item.Alpha - delta / fadeTime);
				if (item.Alpha == 0)
				{
					Destroy( item.gameObject);		
					fadeItems.RemoveAt(i);
					i--;
				}
			}
		}
		// The current alpha is reapplied only while the fade-in runs, because ItemAlpha combines
		// fadeAlpha.
		if (fadeAlpha < 1)
		{
			fadeAlpha = Mathf.Min( 1, fadeAlpha + delta / fadeTime);
			ItemAlpha = itemAlpha; 
		}
		// The price shows in a shop, or in a workshop for items that need repair. The count text
		// fades the opposite way. A hidden dragged item also swaps the price back for the count.
		if (itemModel != null &&
			(Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Shop ||
            (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Workshop && 
            itemModel.NeedRepair)))
		{
			if (isVisible)
			{
				if (priceImage != null)
				{
					priceImage.IncraseAlpha( 0.25f, delta);
				}
				if (priceText != null)
				{
					priceText.IncraseAlpha( 0.25f, delta);
				}
				if (coinImage != null)
				{
					coinImage.IncraseAlpha( 0.25f, delta);
				}
				if (countText != null)
				{
					countText.DecraseAlpha( 0.25f, delta);
				}
			}
			else
			{
				if (priceImage != null)
				{
					priceImage.DecraseAlpha( 0.25f, delta);
				}
				if (priceText != null)
				{
					priceText.DecraseAlpha( 0.25f, delta);
				}
				if (coinImage != null)
				{
					coinImage.DecraseAlpha( 0.25f, delta);
				}
				if (countText != null)
				{
					countText.IncraseAlpha( 0.25f, delta);
				}
			}
		}
		else
		{
			if (priceImage != null)
			{
				priceImage.DecraseAlpha( 0.25f, delta);
			}
			if (priceText != null)
			{
				priceText.DecraseAlpha( 0.25f, delta);
			}
			if (coinImage != null)
			{
				coinImage.DecraseAlpha( 0.25f, delta);
			}
			if (countText != null)
			{
				countText.IncraseAlpha( 0.25f, delta);
			}
        }

        // Runs after the alpha work. Price colours are refreshed last, every frame.
        UpdateAnimation( delta);
        UpdatePriceText();
    }
    #endregion
    #region Animations
    /// <summary>
    /// scaleTicks and scaleAnimation each take 0.25 s to cover their range. The pulse term reads
    /// scaleAnimation*2, so its input ends at 2.
    /// </summary>
    void UpdateAnimation( float delta)
    {
		if (scaleUp)
		{
			scaleTicks = Mathf.Min( 1, scaleTicks + delta / 0.25f);
		}
		else
		{
			scaleTicks = Mathf.Max( 0, scaleTicks - delta / 0.25f);
		}
		scaleAnimation = Mathf.Min( 1, scaleAnimation + delta / 0.25f);
        float scale = Utils.Serp2(scaleTicks) + 1 + Utils.Serp2(scaleAnimation*2) * 0.25f;
		// Non-interactive slots keep whatever scale their views were created with.
		if ( Type != SlotType.NonInteractive)
		{
            if (itemView != null)
            {
                itemView.transform.localScale = new Vector3(scale, scale, scale);
            }
            if (itemViewShadow != null)
            {
                itemViewShadow.transform.localScale = new Vector3(scale, scale, scale);
            }
        }
    }
	
	/// <summary>
	/// Starts the one-shot pulse. UpdateAnimation plays it over the next 0.25 s.
	/// </summary>
	public void PlayScaleAnimation()
	{
		scaleAnimation = 0;
	}
    /// <summary>
    /// Without a count text component, the getter returns an empty string and the setter does
    /// nothing.
    /// </summary>
    public string CountText
    {
        get
        {
            if (countText != null)
            {
                return countText.text;
            }
            else
            {
                return string.Empty;
            }
        }
        set
        {
            if (countText != null)
            {
                countText.text = value;
            }
        }
    }
    #endregion
}

/*
 * Runs the hero screen in four modes picked by Type: inventory, repair, shop and workshop. Awake
 * gathers the slot components from the bag, hero and shop panels into three lists. Refresh fills
 * them from the current hero's bag and equipped items and from the character's shop stock, locking
 * slots beyond what the hero may use. The Open methods set Type, and Character where needed,
 * before Refresh and Open; OnOpening rejects an unset Type and OnClosed clears it again. Repair
 * parks an item in the repair slot and starts a timer that Update advances while the dialog is
 * open, swapping the repaired item back after four seconds, or at once on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class HeroDialog : Dialog
{
    /// <summary>
    /// Unknown means no mode is chosen: OnOpening throws on it and OnClosed puts it back, so every
    /// opening must go through one of the Open methods.
    /// </summary>
    public enum HeroDialogType
    {
        Unknown,

        Inventory,
        Shop,
        Workshop,
        Repair
    }

    [SerializeField]
    private RectTransform heroPanel;

    [SerializeField]
    private RectTransform slotsPanel;

    [SerializeField]
    private RectTransform heroSlotsPanel;

    [SerializeField]
    private RectTransform shopSlotsTopPanel;

    [SerializeField]
    private RectTransform shopSlotsBottomPanel;

    [SerializeField]
    private Text level;

    [SerializeField]
    private ProgressBar xpProgress;

    [SerializeField]
    private Text goldText;

    [SerializeField]
    private Text diamondsText;

    [SerializeField]
    private Text repairTimerText;

    [SerializeField]
    private Text powerText;

    [SerializeField]
    private Text healthText;

    [SerializeField]
    private Text attackText;

    [SerializeField]
    private Text critChanceText;

    [SerializeField]
    private Text critAttackText;

    [SerializeField]
    private Text blockChanceText;

    [SerializeField]
    private Text fireText;

    [SerializeField]
    private Text lightningText;

    [SerializeField]
    private Text iceText;

    [SerializeField]
    private Text earthText;

    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private GameObject statPanel;

    [SerializeField]
    private GameObject shopPanel;

    [SerializeField]
    private GameObject shopContent;

    [SerializeField]
    private GameObject workshopContent;

    [SerializeField]
    private Image shopCharacterImage;

    [SerializeField]
    private Image workshopCharacterImage;

    [SerializeField]
    private Text shopCharacterText;

    [SerializeField]
    private Text workshopCharacterText;

    [SerializeField]
    private HeroDialogSlot repairItem;

    [SerializeField]
    private Button questsButton;

    [SerializeField]
    private HeroDialogRepairAnimationEvents repairAnimation;

    /// <summary>
    /// Every sprite renderer under the repair animation, collected once in Awake; each frame their
    /// alpha is set to the fade value times the dialog canvas alpha.
    /// </summary>
    private SpriteRenderer[] repairAnimationSprites;

    [SerializeField]
    private Image leftChain;

    [SerializeField]
    private Image rightChain;

    /// <summary>
    /// Animated gold figure: Update sets its target to the hero's gold each frame and prints its
    /// current value, so gold changes are shown gradually.
    /// </summary>
    private FloatValue goldValue;

    private CanvasGroup dialogCanvas;

    /// <summary>
    /// Bag slots in panel order; slot i shows the hero's BagItems[i].
    /// </summary>
    private List<HeroDialogSlot> items = new List<HeroDialogSlot>();

    private List<HeroDialogSlot> heroItems = new List<HeroDialogSlot>();

    private List<HeroDialogSlot> shopItems = new List<HeroDialogSlot>();

    private PlayerView heroModel;

    private bool isInitialized = false;

    /// <summary>
    /// Slot the item under repair came from, and where it is returned to unless that slot has since
    /// been filled.
    /// </summary>
    private HeroDialogSlot repairToSlot;

    /// <summary>
    /// Seconds since the current repair started, or -1 when no repair is running; Update and
    /// OnClosed both test for &gt;= 0.
    /// </summary>
    private float repairTicks = -1;

    /// <summary>
    /// One material shared by both chain images, so a single texture offset scrolls them together.
    /// </summary>
    private Material chainMaterial;

    private bool showRepairAnimation;
    /// <summary>
    /// Chain texture offset in the range 0 to 1, advanced by frame time scaled by the fade value,
    /// so the chains slow down and stop as the animation fades out.
    /// </summary>
    private float chainTicks;
    private FloatValue repairAnimationAlpha;

    public CharacterModel Character { get; set; }

    public HeroDialogType Type { get; set; }

    protected override void Awake()
    {
        base.Awake();

        diamondsText.gameObject.SetActive(false);

        repairTimerText.gameObject.SetActive(false);
        
        goldValue = new FloatValue(0, 1.5f, Utils.Serp);

        dialogCanvas = GetComponent<CanvasGroup>();

        // Only active slot objects are counted, and Index is the position within the list rather
        // than the child index: children A, inactive B and C get indices 0 and 1.
        for (int i = 0; i < slotsPanel.childCount; i++)
        {
            HeroDialogSlot slot = slotsPanel.GetChild(i).GetComponent<HeroDialogSlot>();
            if (slot != null && slot.gameObject.activeSelf)
            {
                slot.Type = HeroDialogSlot.SlotType.Bag;
                slot.Index = items.Count;
                items.Add(slot);
            }
        }

        for (int i = 0; i < heroSlotsPanel.childCount; i++)
        {
            HeroDialogSlot slot = heroSlotsPanel.GetChild(i).GetComponent<HeroDialogSlot>();
            if (slot != null && slot.gameObject.activeSelf)
            {
                slot.Type = HeroDialogSlot.SlotType.Hero;
                slot.Index = heroItems.Count;
                heroItems.Add(slot);
            }
        }

        // Top and bottom shop panels feed one list, so the bottom indices continue from the top;
        // with four top slots the first bottom slot gets index 4.
        for (int i = 0; i < shopSlotsTopPanel.childCount; i++)
        {
            HeroDialogSlot slot = shopSlotsTopPanel.GetChild(i).GetComponent<HeroDialogSlot>();
            if (slot != null && slot.gameObject.activeSelf)
            {
                slot.Type = HeroDialogSlot.SlotType.Shop;
                slot.Index = shopItems.Count;
                shopItems.Add(slot);
            }
        }

        for (int i = 0; i < shopSlotsBottomPanel.childCount; i++)
        {
            HeroDialogSlot slot = shopSlotsBottomPanel.GetChild(i).GetComponent<HeroDialogSlot>();
            if (slot != null && slot.gameObject.activeSelf)
            {
                slot.Type = HeroDialogSlot.SlotType.Shop;
                slot.Index = shopItems.Count;
                shopItems.Add(slot);
            }
        }

        questsButton.onClick.AddListener(OnQuests);
        closeButton.onClick.AddListener(Close);

        // Both chains get this new material so that UpdateRepairAnimation can move them through
        // one offset.
        chainMaterial = new Material(Game.Shaders.Sprites);
        leftChain.material = rightChain.material = chainMaterial;

        repairAnimationAlpha = new FloatValue(0, 0.7f, Utils.Serp2);

        // Sprites start fully transparent so the animation can fade in from zero the first time it
        // is shown.
        repairAnimationSprites = repairAnimation.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer renderer in repairAnimationSprites)
        {
            renderer.SetAlpha(0);
        }
    }

    public void RefreshHero()
    {
        // heroModel stays null until OnOpening builds it from the hero's template.
        if (heroModel != null)
            heroModel.Refresh();
    }

    protected override void OnOpening()
    {
        base.OnOpening();

        // Type is set only by the Open methods, so opening the dialog any other way fails here.
        if (Type == HeroDialogType.Unknown)
            throw new Exception();

        Game.Model.CurrentHero.FlagMode = HeroModel.FlagModeEnum.None;

        goldValue.BeginValue = Game.Model.CurrentHero.Gold;

        // Only the first opening refreshes here; the Open methods already call Refresh before
        // Open.
        if (!isInitialized)
        {
            Refresh();
            isInitialized = true;
        }
        foreach (HeroDialogSlot slot in heroItems)
        {
            slot.Update(10);
        }

        // The hero view is rebuilt on every opening; without a template heroModel stays null and
        // the panel's existing children are left in place.
        heroModel = null;
        if (Game.Model.CurrentHero.HeroSettings.HeroDialogTemplate != null)
        {
            heroPanel.ClearChildren();
            heroModel = Instantiate<PlayerView>(Game.Model.CurrentHero.HeroSettings.HeroDialogTemplate);
            heroModel.Refresh();
            heroPanel.AddChild(heroModel, false);
        }

        foreach (HeroDialogSlot slot in items)
        {
            slot.Update(10);
        }
        foreach (HeroDialogSlot slot in shopItems)
        {
            slot.Update(10);
        }
        foreach (HeroDialogSlot slot in heroItems)
        {
            slot.Update(10);
        }
        // Applies the canvas alpha at once so slots and hero view match the dialog on the first
        // frame.
        UpdateAlpha();
    }

    /// <summary>
    /// Reports the equip-rarity achievement only when every unlocked hero slot holds an item of one
    /// shared rarity index. An empty unlocked slot, an item without rarity, or a mismatch returns
    /// without reporting; rarities 2, 2, 2 report 2, while 2, 2, 3 report nothing. When all slots
    /// are locked, rarity stays -1 and nothing is reported.
    /// </summary>
    public void CheckAchivement()
    {
        int rarity = -1;

        foreach (HeroDialogSlot slot in heroItems)
        {
            if (slot.IsLocked)
                continue;

            if (slot.ItemModel == null)
                return;

            if (slot.ItemModel.RaritySettings == null)
                return;

            if (rarity == -1)
            {
                rarity = slot.ItemModel.RaritySettings.Index;
            }
            else if (rarity != slot.ItemModel.RaritySettings.Index)
            {
                return;
            }
        }

        if (rarity != -1)
        {
            Game.Model.Achievements.EquipRarity.ValueEventEqual(rarity);
        }
    }

    public void Refresh()
    {
        // The length of BagItems sets how many bag slots are unlocked: with 5 entries and 8 slots,
        // slots 5 to 7 are locked and empty.
        for (int i = 0; i < items.Count; i++)
        {
            HeroDialogSlot slot = items[i];
            if (i < Game.Model.CurrentHero.BagItems.Count)
            {
                slot.ItemModel = Game.Model.CurrentHero.BagItems[i];
            }
            else
            {
                slot.ItemModel = null;
            }

            slot.IsLocked = i >= Game.Model.CurrentHero.BagItems.Count;
        }

        // Hero slots are emptied first so that any slot without a matching equipped item ends up
        // empty.
        foreach (HeroDialogSlot slot in heroItems)
        {
            slot.ItemModel = null;
        }

        // A slot unlocks only if its 1-based rank among slots of the same item type is within how
        // often that type appears in AviableItems. With two ring slots and one ring entry, the
        // first ring slot (rank 1) is open and the second (rank 2) is locked.
        for (int i = 0; i < heroItems.Count; i++)
        {
            HeroDialogSlot slot = heroItems[i];
            ItemSettings itemSettings = slot.ItemType;
            int firstIndex = 0;
            for (int j = 0; j <= i; j++)
            {
                if (heroItems[j].ItemType == itemSettings)
                {
                    firstIndex++;
                }
            }

            int itemsCount = 0;
            foreach (ItemSettings settings in Game.Model.CurrentHero.HeroSettings.AviableItems)
            {
                if (settings == itemSettings)
                {
                    itemsCount++;
                }
            }

            slot.IsLocked = firstIndex > itemsCount;
        }
        // Each equipped item goes wherever GetHeroSlot points, so scrolls land in the tools panel
        // and items with no unlocked matching slot are not shown.
        foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems)
        {
            HeroDialogSlot slot = GetHeroSlot(itemModel.ItemSettings);
            if (slot != null)
            {
                slot.ItemModel = itemModel;
            }
        }

        // Shop slots are cleared here and filled only in Shop mode below.
        foreach (HeroDialogSlot slot in shopItems)
        {
            slot.ItemModel = null;
        }

        repairItem.ItemModel = null;

        // Everything mode-specific is hidden first, then the switch shows only what the current
        // Type needs; Unknown shows none of it.
        questsButton.gameObject.SetActive(false);
        statPanel.SetActive(false);
        shopPanel.SetActive(false);
        shopContent.SetActive(false);
        workshopContent.SetActive(false);

        switch (Type)
        {
            case HeroDialogType.Inventory:
            case HeroDialogType.Repair:
                statPanel.SetActive(true);
                questsButton.gameObject.SetActive(true);
                break;
            case HeroDialogType.Shop:
                shopPanel.SetActive(true);
                shopContent.SetActive(true);
                // Shop mode reads Character.ShopItems, so it needs a Character; slots past the end
                // of the stock stay empty.
                for (int i = 0; i < shopItems.Count; i++)
                {
                    HeroDialogSlot slot = shopItems[i];
                    if (i < Character.ShopItems.Count)
                    {
                        slot.ItemModel = Character.ShopItems[i];
                    }
                }
                break;
            case HeroDialogType.Workshop:
                shopPanel.SetActive(true);
                workshopContent.SetActive(true);
                break;
        }

        // The dialog's x position goes back to 0 and moves to 85 only for a shop with a character.
        transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);

        if (Character != null)
        {
            shopCharacterText.text = Character.Settings.Name;
            workshopCharacterText.text = Character.Settings.Name;
            shopCharacterImage.sprite = Character.Settings.BigImage;
            workshopCharacterImage.sprite = Character.Settings.BigImage;
            // The character images are sized to their sprites' bounds so each portrait keeps its
            // own proportions.
            shopCharacterImage.rectTransform.sizeDelta = shopCharacterImage.sprite.bounds.size;
            workshopCharacterImage.rectTransform.sizeDelta = workshopCharacterImage.sprite.bounds.size;

            if (Type == HeroDialogType.Shop)
            {
                transform.localPosition = new Vector3(85, transform.localPosition.y, transform.localPosition.z);
            }
        }

        RefreshHero();
    }

    private void OnQuests()
    {
        Game.GUI.QuestJournalDialog.Open(null);
    }

    /// <summary>
    /// Clears Type and Character so the next opening has to choose a mode again. A repair still
    /// running is finished at once so the item is not left in the repair slot, the animation is
    /// hidden and reset to transparent, and the game is saved.
    /// </summary>
    protected override void OnClosed()
    {
        base.OnClosed();

        Type = HeroDialogType.Unknown;
        Character = null;

        if (repairTicks >= 0)
            Repair(true);

        repairAnimation.gameObject.SetActive(false);
        foreach (SpriteRenderer renderer in repairAnimationSprites)
        {
            renderer.SetAlpha(0);
        }
        repairAnimationAlpha.BeginValue = 0;

        if (Game.IsDangeon)
        {
            Game.Dangeon.Player.Controller.BeforePlayMode();
        }

        Game.Save(false, "last");
    }

    public void OnShopContentDroped(DropEventArgs e)
    {
        // Items dragged from any non-shop slot go to the first shop slot's drop handler; a drag
        // that starts in the shop itself is cancelled.
        if (e.DragObject.GetComponentInParent<HeroDialogSlot>().Type != HeroDialogSlot.SlotType.Shop)
        {
            shopItems[0].OnDrop(e);
        }
        else
        {
            e.IsCancel = true;
        }
    }

    public void OnWorkshopContentDroped(DropEventArgs e)
    {
        // Items dragged from anywhere but the repair slot go to the repair slot's drop handler;
        // dragging the repair slot's own item here is cancelled.
        if (e.DragObject.GetComponentInParent<HeroDialogSlot>().Type != HeroDialogSlot.SlotType.Repair)
        {
            repairItem.OnDrop(e);
        }
        else
        {
            e.IsCancel = true;
        }
    }

    public void OpenInventory()
    {
        // Activating first ensures Awake has run and built the slot lists before Refresh uses
        // them.
        this.gameObject.SetActive(true);

        Type = HeroDialogType.Inventory;
        Refresh();
        Open();
    }

    public void OpenShop(CharacterModel character)
    {
        this.gameObject.SetActive(true);

        Character = character;
        Type = HeroDialogType.Shop;
        Refresh();

        Game.GUI.ToolsPanel.Refresh();

        Open();
    }

    public void OpenWorkshop(CharacterModel character)
    {
        this.gameObject.SetActive(true);

        Character = character;
        Type = HeroDialogType.Workshop;
        Refresh();
        Open();
    }

    public void OpenRepair(Action nextAction)
    {
        this.gameObject.SetActive(true);

        Type = HeroDialogType.Repair;
        Refresh();
        Open();
    }

    /// <summary>
    /// Bag slots with no item type take any item, so they are always shown; hero slots are shown
    /// only for the item's own type, and shop slots never.
    /// </summary>
    public void ShowItemSlots(ItemModel model)
    {
        foreach (HeroDialogSlot slot in items)
        {
            if (slot.ItemType == null || slot.ItemType == model.ItemSettings)
            {
                slot.ShowSlot(model);
            }
        }

        foreach (HeroDialogSlot slot in heroItems)
        {
            if (slot.ItemType == null || slot.ItemType == model.ItemSettings)
            {
                slot.ShowSlot(model);
            }
        }
    }

    /// <summary>
    /// First empty, unlocked bag slot in panel order, or null when the bag is full.
    /// </summary>
    public HeroDialogSlot GetFreeSlot()
    {
        foreach (HeroDialogSlot slot in items)
        {
            if (slot.ItemModel == null && !slot.IsLocked)
                return slot;
        }
        return null;
    }

    /// <summary>
    /// Looks an item up by Guid in bag, hero and shop slots, in that order; a null item always
    /// returns null.
    /// </summary>
    public HeroDialogSlot GetSlot(ItemModel item)
    {
        foreach (HeroDialogSlot slot in items)
        {
            if (slot.ItemModel != null && item != null && slot.ItemModel.Guid == item.Guid)
                return slot;
        }

        foreach (HeroDialogSlot slot in heroItems)
        {
            if (slot.ItemModel != null && item != null && slot.ItemModel.Guid == item.Guid)
                return slot;
        }

        foreach (HeroDialogSlot slot in shopItems)
        {
            if (slot.ItemModel != null && item != null && slot.ItemModel.Guid == item.Guid)
                return slot;
        }

        return null;
    }

    /// <summary>
    /// Scrolls are sent to the tools panel. Otherwise, among unlocked slots of this type, the first
    /// empty one wins, or the last one when all are full: with slots A full, B empty and C empty,
    /// the result is B.
    /// </summary>
    public HeroDialogSlot GetHeroSlot(ItemSettings type)
    {
        if (type is ScrollSettings)
        {
            return Game.GUI.ToolsPanel.GetFreeSlot();
        }

        HeroDialogSlot slot = null;
        foreach (HeroDialogSlot heroSlot in heroItems)
        {
            if (heroSlot.ItemType == type && !heroSlot.IsLocked)
            {
                if (slot == null || slot.ItemModel != null)
                    slot = heroSlot;
            }
        }
        return slot;
    }

    public void HideItemSlots()
    {
        foreach (HeroDialogSlot slot in items)
        {
            slot.HideSlot();
        }

        foreach (HeroDialogSlot slot in heroItems)
        {
            slot.HideSlot();
        }
    }

    /// <summary>
    /// Items left in the hero's repair list are repaired if needed and put back; each is removed
    /// from the list only once it has a slot, and i-- keeps the index on the next item after
    /// RemoveAt. Items with no room stay for a later call.
    /// </summary>
    public void RestoreRepairItems()
    {
        for (int i = 0; i < Game.Model.CurrentHero.RepairItems.Count; i++)
        {
            ItemModel itemModel = Game.Model.CurrentHero.RepairItems[i];

            if (itemModel.NeedRepair)
                itemModel.Repair();

            HeroDialogSlot toSlot = GetRepairToSlot(itemModel);
            if (toSlot != null)
            {
                toSlot.SetItem(itemModel, false, true);
                Game.Model.CurrentHero.RepairItems.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Strength is set to 1 only while the slot check runs, so the item is judged as if repaired,
    /// and is restored afterwards. Falls back to the first free bag slot when the hero slot is
    /// missing, occupied or refuses the item.
    /// </summary>
    private HeroDialogSlot GetRepairToSlot(ItemModel item)
    {
        HeroDialogSlot slot = GetHeroSlot(item.ItemSettings);

        int strength = item.Strength;
        item.Strength = 1;
        if (slot == null || slot.ItemModel != null || !slot.CheckNewSlotItem(item, false))
            slot = GetFreeSlot();
        item.Strength = strength;

        return slot;
    }

    /// <summary>
    /// Empties the source slot, moves the item into the repair slot and remembers the source;
    /// repairTicks at 0 lets Update run the four-second repair.
    /// </summary>
    public void Repair(ItemModel item, HeroDialogSlot repairTo)
    {
        repairTo.SetItem(null, true, true);
        repairTo.Update(10);

        repairItem.SetItem(item, true, true);
        repairToSlot = repairTo;

        repairTicks = 0;
        Game.Model.Tutorial.IsShowRepairTutorial = false;
    }

    /// <summary>
    /// If the source slot was filled during the repair, a new destination is picked. The item is
    /// repaired and swapped back, and repairTicks returns to -1; a fast repair also drops the
    /// animation alpha to 0 at once instead of fading it.
    /// </summary>
    private void Repair(bool fast)
    {
        if (repairToSlot.ItemModel != null)
            repairToSlot = GetRepairToSlot(repairItem.ItemModel);

        repairItem.ItemModel.Repair();
        // With no free slot the item stays in the hero's repair list, which RestoreRepairItems
        // empties later, and the repair slot is cleared.
        if (repairToSlot == null)
            repairItem.ItemModel = null;
        else
            repairToSlot.SwapSlots(repairItem, fast);
        repairTicks = -1;

        if (fast)
        {
            showRepairAnimation = false;
            repairAnimationAlpha.BeginValue = 0;
            UpdateRepairAnimation();
        }
    }

    public HeroDialogSlot RepairItem
    {
        get { return repairItem; }
    }
    /// <summary>
    /// True only for an unlocked slot of the item's type, with the item intact (strength above 0),
    /// of higher rarity than the slot's current item, and within the hero's level.
    /// </summary>
    private static bool GetArrowFlag(HeroDialogSlot item, ItemModel newItem, int rarity)
    {
        return !item.IsLocked && newItem != null && newItem.RaritySettings != null && newItem.ItemSettings == item.ItemType &&
            newItem.Strength > 0 && newItem.RaritySettings.Index > rarity && !(newItem.GetMinimumLevel() > Game.Model.CurrentHero.Level);
    }

    /// <summary>
    /// For each hero slot, the baseline rarity is that of the equipped item only if it is intact
    /// and has a rarity; otherwise -1, so any item with a rarity beats it. With a null argument
    /// every bag item is tested: an equipped rarity-1 sword and an intact rarity-2 sword in the bag
    /// within level give true.
    /// </summary>
    public bool GetArrowFlag(ItemModel newItem)
    {
        foreach (HeroDialogSlot heroSlot in heroItems)
        {
            int rarity = -1;

            if (heroSlot.ItemModel != null && heroSlot.ItemModel.Strength > 0 && heroSlot.ItemModel.RaritySettings != null)
                rarity = heroSlot.ItemModel.RaritySettings.Index;

            if (newItem == null)
            {
                foreach (ItemModel bagItem in Game.Model.CurrentHero.BagItems)
                {
                    if (GetArrowFlag(heroSlot, bagItem, rarity))
                        return true;
                }
            }
            else
            {
                if (GetArrowFlag(heroSlot, newItem, rarity))
                    return true;
            }
        }

        return false;
    }

    protected override void Update()
    {
        base.Update();

        // Alpha and animation updates run even while closed, so fades continue during the close
        // transition.
        UpdateAlpha();
        UpdateRepairAnimation();

        if (IsOpen)
        {
            level.text = Strings.Common.Level + " " + Game.Model.CurrentHero.Level;
            xpProgress.SetValues(Game.Model.CurrentHero.XP, Game.Model.CurrentHero.MaximumXP, false, false);
            goldValue.EndValue = Game.Model.CurrentHero.Gold;
            goldText.text = ((int)goldValue.Value).ToString();
            powerText.text = Game.Model.CurrentHero.Power.ToString();
            healthText.text = Game.Model.CurrentHero.Health + "/" + Game.Model.CurrentHero.HealthMaximum;
            attackText.text = Game.Model.CurrentHero.Attack.ToString();
            critChanceText.text = Game.Model.CurrentHero.CritChance + "%";
            critAttackText.text = Game.Model.CurrentHero.CritAttack.ToString();
            blockChanceText.text = Game.Model.CurrentHero.BlockChance.ToString() + "%";
            fireText.text = Game.Model.CurrentHero.FireMagic.ToString();
            lightningText.text = Game.Model.CurrentHero.LightningMagic.ToString();
            iceText.text = Game.Model.CurrentHero.IceMagic.ToString();
            earthText.text = Game.Model.CurrentHero.EarthMagic.ToString();

			// The portrait position is read from the character settings every frame.
			if (Character != null)
			{
				shopCharacterImage.transform.localPosition = Character.Settings.ShopImagePosition;
				workshopCharacterImage.transform.localPosition = Character.Settings.ShopImagePosition;
			}

			// showRepairAnimation is worked out again each frame and stays true only while a
			// repair runs; the timer advances only while open, and at 4 seconds the repair
			// completes with a normal swap and the animation fades out.
			showRepairAnimation = false;
            if (repairTicks >= 0)
            {
                showRepairAnimation = true;
                repairTicks += Time.deltaTime;
                if (repairTicks >= 4)
                {
                    Repair(false);
                    showRepairAnimation = false;
                }
            }
        }
    }

    /// <summary>
    /// Starting shows the object with sprites at zero and targets full alpha; stopping targets zero
    /// and deactivates only once the fade reaches exactly 0. The chain offset wraps into the range
    /// 0 to 1 (2.25 becomes 0.25), and sprite alpha is fade times canvas alpha, so 0.5 and 0.8 give
    /// 0.4.
    /// </summary>
    private void UpdateRepairAnimation()
    {
        if (showRepairAnimation)
        {
            repairAnimationAlpha.EndValue = 1;
            if (!repairAnimation.gameObject.activeSelf)
            {
                repairAnimation.gameObject.SetActive(true);
                foreach (SpriteRenderer renderer in repairAnimationSprites)
                {
                    renderer.SetAlpha(0);
                }
            }
        }
        else
        {
            if (repairAnimation.gameObject.activeSelf)
            {
                repairAnimationAlpha.EndValue = 0;
                if (repairAnimationAlpha.Value == 0)
                {
                    repairAnimation.gameObject.SetActive(false);
                }
            }
        }

        chainTicks += Time.deltaTime * repairAnimationAlpha.Value;
        while (chainTicks > 1)
            chainTicks -= 1;

        if (repairAnimation.gameObject.activeSelf)
        {
            chainMaterial.EnableKeyword("MAIN_TEXTURE_OFFSET");
            chainMaterial.SetVector("_MainTexOffset", new Vector2(0, chainTicks));

            // Particle and sound events fire only while a repair is actually running, not during
            // the fade-out.
            repairAnimation.IsEnabled = showRepairAnimation;

            foreach (SpriteRenderer renderer in repairAnimationSprites)
            {
                renderer.SetAlpha(repairAnimationAlpha.Value * dialogCanvas.alpha);
            }
        }
    }

    /// <summary>
    /// Copies the dialog canvas alpha to the hero view and to every slot's item, including the
    /// repair slot, so they fade with the dialog.
    /// </summary>
    private void UpdateAlpha()
    {
        float alpha = dialogCanvas.alpha;

        if (heroModel != null)
        {
            heroModel.Alpha = alpha;
        }

        foreach (HeroDialogSlot slot in items)
        {
            slot.ItemAlpha = alpha;
        }
        foreach (HeroDialogSlot slot in heroItems)
        {
            slot.ItemAlpha = alpha;
        }
        foreach (HeroDialogSlot slot in shopItems)
        {
            slot.ItemAlpha = alpha;
        }
        repairItem.ItemAlpha = alpha;
    }
}

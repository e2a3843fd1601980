/*
 * Loads every settings asset from Resources under Settings/ once, in the constructor, and exposes
 * the assets as typed arrays, single objects or named lists. GetItems is the one loader: it also
 * registers each asset by Guid in a shared sorted list, which GetByID later searches, so every
 * Guid must be unique across all folders. The list classes wrap an array and, at construction,
 * copy well-known entries into properties by matching their Unity object name. After loading,
 * InitDialogs flattens dialog lines into a Guid-keyed table and InitQuests collects the quests
 * marked IsEndOfFreemium.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Settings
{
  /// <summary>
  /// Wraps an array of settings without copying it: indexing, Length and both enumerators go
  /// straight to that array, and ToArray hands back the same array, so writes through it change the
  /// list.
  /// </summary>
  public class BaseSettingsList<T> : IEnumerable<T>
    where T: BaseSettings
  {
    private T[] items;

    public BaseSettingsList(T[] items)
    {
      this.items = items;
    }

    public int Length { get { return items.Length; } }

    public T this[int index] { get { return items[index]; } }

    public T[] ToArray()
    {
      return items;
    }

    #region IEnumerable<T> Members
    public IEnumerator<T> GetEnumerator()
    {
      // The array is cast to IEnumerable<T> to get the typed enumerator that arrays provide.
      return ((IEnumerable<T>)items).GetEnumerator();
    }
    #endregion

    #region IEnumerable Members
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((IEnumerable<T>)items).GetEnumerator();
    }
    #endregion
  }

  /// <summary>
  /// Picks the unit named Sceleton out of the enemy list; if no unit has that name the property
  /// stays null, and the list still holds every unit.
  /// </summary>
  public class UnitsSettings : BaseSettingsList<UnitSettings>
  {
    public UnitsSettings(UnitSettings[] units)
      : base(units)
    {
      foreach (var unit in units)
      {
        switch (unit.name)
        {
          case "Sceleton":
            Sceleton = unit;
            break;
        }
      }
    }

    public UnitSettings Sceleton { get; private set; }
  }

  /// <summary>
  /// This follows the pattern of the other named lists. A switch on each asset's Unity object name
  /// fills the property of that name, and names without a case are reachable only by index or
  /// enumeration. If two assets share a name, the later one in the array wins.
  /// </summary>
  public class SkillsSettings : BaseSettingsList<SkillSettings>
  {
    public SkillsSettings(SkillSettings[] items)
      : base(items)
    {
      foreach (var item in this)
      {
        switch (item.name)
        {
          case "Fire": Fire = item; break;
          case "Ice": Ice = item; break;
          case "Retribution": Retribution = item; break;
          case "Storm": Storm = item; break;
          case "Thunder": Thunder = item; break;
          case "Vampire": Vampire = item; break;
        }
      }
    }

    public SkillSettings Fire { get; private set; }
    public SkillSettings Ice { get; private set; }
    public SkillSettings Retribution { get; private set; }
    public SkillSettings Storm { get; private set; }
    public SkillSettings Thunder { get; private set; }
    public SkillSettings Vampire { get; private set; }
  }

  /// <summary>
  /// Amulet skills are a separate list, so its Health and Speed are matched only within the
  /// SkillsAmulet array and never against other lists.
  /// </summary>
  public class SkillsAmuletSettings : BaseSettingsList<SkillSettings>
  {
    public SkillsAmuletSettings(SkillSettings[] items)
      : base(items)
    {
      foreach (var item in this)
      {
        switch (item.name)
        {
          case "Banishment": Banishment = item; break;
          case "Element": Element = item; break;
          case "Health": Health = item; break;
          case "Speed": Speed = item; break;
        }
      }
    }

    public SkillSettings Banishment { get; private set; }
    public SkillSettings Element { get; private set; }
    public SkillSettings Health { get; private set; }
    public SkillSettings Speed { get; private set; }
  }

  /// <summary>
  /// Names with a plus sign map to properties with an underscore, so the asset named FireMagic+1
  /// fills FireMagic_1; the other entries match their property names exactly.
  /// </summary>
  public class ImprovementsSettings : BaseSettingsList<ImprovementSettings>
  {
    public ImprovementsSettings(ImprovementSettings[] items)
      : base(items)
    {
      foreach (var item in this)
      {
        switch (item.name)
        {
          case "ArrowsBase": ArrowsBase = item; break;
          case "Attack": Attack = item; break;
          case "CritAttack": CritAttack = item; break;
          case "EarthMagic": EarthMagic = item; break;
          case "FireMagic": FireMagic = item; break;
          case "FireMagic+1": FireMagic_1 = item; break;
          case "Health": Health = item; break;
          case "IceMagic": IceMagic = item; break;
          case "IceMagic+1": IceMagic_1 = item; break;
          case "LightningMagic": LightningMagic = item; break;
          case "LightningMagic+1": LightningMagic_1 = item; break;
          case "Power": Power = item; break;
          case "Rage": Rage = item; break;
          case "RageAttack": RageAttack = item; break;
          case "RageBase": RageBase = item; break;
          case "TurnsBase": TurnsBase = item; break;
        }
      }
    }

    public ImprovementSettings ArrowsBase { get; private set; }
    public ImprovementSettings Attack { get; private set; }
    public ImprovementSettings CritAttack { get; private set; }
    public ImprovementSettings EarthMagic { get; private set; }
    public ImprovementSettings FireMagic { get; private set; }
    public ImprovementSettings FireMagic_1 { get; private set; }
    public ImprovementSettings Health { get; private set; }
    public ImprovementSettings IceMagic { get; private set; }
    public ImprovementSettings IceMagic_1 { get; private set; }
    public ImprovementSettings LightningMagic { get; private set; }
    public ImprovementSettings LightningMagic_1 { get; private set; }
    public ImprovementSettings Power { get; private set; }
    public ImprovementSettings Rage { get; private set; }
    public ImprovementSettings RageAttack { get; private set; }
    public ImprovementSettings RageBase { get; private set; }
    public ImprovementSettings TurnsBase { get; private set; }
  }

  /// <summary>
  /// Receives only items whose Templates array is non-empty, as filtered in the Settings
  /// constructor.
  /// </summary>
  public class ItemsSettings : BaseSettingsList<ItemSettings>
  {
    public ItemsSettings(ItemSettings[] items)
      : base(items)
    {
      foreach (var item in items)
      {
        switch (item.name)
        {
          case "Amulet": Amulet = item; break;
          case "Bow": Bow = item; break;
          case "ChainArmor": ChainArmor = item; break;
          case "Helmet": Helmet = item; break;
          case "Key": Key = item; break;
          case "Ring": Ring = item; break;
          case "Shield": Shield = item; break;
          case "Sword": Sword = item; break;
          case "Bag": Bag = item; break;
          case "Belt": Belt = item; break;
        }
      }
    }

    public ItemSettings Amulet { get; private set; }
    public ItemSettings Bow { get; private set; }
    public ItemSettings ChainArmor { get; private set; }
    public ItemSettings Helmet { get; private set; }
    public ItemSettings Key { get; private set; }
    public ItemSettings Ring { get; private set; }
    public ItemSettings Shield { get; private set; }
    public ItemSettings Sword { get; private set; }
    public ItemSettings Bag { get; private set; }
    public ItemSettings Belt { get; private set; }
  }

  /// <summary>
  /// Bottle effects use ScrollSettings, the same type as scrolls, but come from their own folder.
  /// </summary>
  public class BottlesSettings : BaseSettingsList<ScrollSettings>
  {
    public BottlesSettings(ScrollSettings[] items)
      : base(items)
    {
      foreach (var item in this)
      {
        switch (item.name)
        {
          case "BloodLust": BloodLust = item; break;
          case "Healing": Healing = item; break;
          case "StoneSkin": StoneSkin = item; break;
          case "TimeLoop": TimeLoop = item; break;
        }
      }
    }

    public ScrollSettings BloodLust { get; private set; }
    public ScrollSettings Healing { get; private set; }
    public ScrollSettings StoneSkin { get; private set; }
    public ScrollSettings TimeLoop { get; private set; }
  }

  public class ScrollsSettings : BaseSettingsList<ScrollSettings>
  {
    /// <summary>
    /// default_value is stored apart from the array and is not matched by name; the constructor
    /// passes the first ScrollSettings found in the Default folder.
    /// </summary>
    public ScrollsSettings(ScrollSettings[] items, ScrollSettings default_value)
      : base(items)
    {
      Default = default_value;
      foreach (var item in this)
      {
        switch (item.name)
        {
          case "FireArrow": FireArrow = item; break;
          case "FireStorm": FireStorm = item; break;
          case "IceArrow": IceArrow = item; break;
          case "IceStorm": IceStorm = item; break;
          case "Lightning": Lightning = item; break;
          case "Teleport": Teleport = item; break;
          case "Repair": Repair = item; break;
          case "ToVillage": ToVillage = item; break;
        }
      }
    }

    public ScrollSettings Default { get; private set; }
    public ScrollSettings FireArrow { get; private set; }
    public ScrollSettings FireStorm { get; private set; }
    public ScrollSettings IceArrow { get; private set; }
    public ScrollSettings IceStorm { get; private set; }
    public ScrollSettings Lightning { get; private set; }
    public ScrollSettings Teleport { get; private set; }
    public ScrollSettings Repair { get; private set; }
    public ScrollSettings ToVillage { get; private set; }
  }

  /// <summary>
  /// Guid-keyed registry of every asset loaded through GetItems, from any folder; SortedList.Add
  /// throws ArgumentException on a repeated key, so the same Guid may not appear twice across all
  /// loads.
  /// </summary>
  private SortedList<Guid, BaseSettings> settings = new SortedList<Guid, BaseSettings>();

  /// <summary>
  /// The loads run in this order, and each one adds its assets to the registry; Dialogs and Quests
  /// must be filled before InitDialogs and InitQuests run at the end.
  /// </summary>
  public Settings()
  {
    Enemies = new UnitsSettings(GetItems<UnitSettings>("Enemies"));
    Npc = GetItems<UnitSettings>("Npc");

    // Heroes are assigned by array position, index 0 to Archer and 1 to Warrior, so the folder
    // must yield at least two HeroSettings, in that order.
    var heroes = GetItems<HeroSettings>("Heroes");
    Archer = heroes[0];
    Warrior = heroes[1];

    Dialogs = GetItems<DialogSettings>("Quests");
    Quests = GetItems<QuestSettings>("Quests");
    QuestItems = GetItems<QuestItemSettings>("QuestItems");

    List<ItemSettings> items = new List<ItemSettings>();
    foreach (var item in GetItems<ItemSettings>("Items"))
    {
      // Items without templates are left out of Items, but GetItems has already registered them,
      // so GetByID can still return them.
      if (item.Templates.Length == 0)
        continue;
      items.Add(item);
    }

    Items = new ItemsSettings(items.ToArray());
    Scrolls = new ScrollsSettings(GetItems<ScrollSettings>("Scrolls"), GetItems<ScrollSettings>("Default")[0]);
    Bottles = new BottlesSettings(GetItems<ScrollSettings>("Bottles"));
    Rarities = GetItems<RaritySettings>("Rarities");
    Skills = new SkillsSettings(GetItems<SkillSettings>("Skills"));
    SkillsAmulet = new SkillsAmuletSettings(GetItems<SkillSettings>("SkillsAmulet"));
    Improvements = new ImprovementsSettings(GetItems<ImprovementSettings>("Improvements"));
    // LoadAll filters by type, and [0] takes the first asset of each singleton type found in the
    // Settings folder, throwing IndexOutOfRangeException when there is none.
    Room = GetItems<BasicRoomSettings>("Settings")[0];
    Sound = GetItems<SoundSettings>("Settings")[0];
    Shop = GetItems<ShopSettings>("Settings")[0];
    Bank = GetItems<BankSettings>("Settings")[0];
    Workshop = GetItems<WorkshopSettings>("Settings")[0];
    Player = GetItems<PlayerSettings>("Settings")[0];
    Build = GetItems<BuildSettings>("Settings")[0];
    Advertisement = GetItems<AdvertisementSettings>("Settings")[0];
    Characters = GetItems<CharacterSettings>("Characters");
    Buildings = GetItems<BuildingSettings>("Buildings");
    Tutorials = GetItems<TutorialSettings>("Tutorials");
    Hints = GetItems<HintSettings>("Hints");
    Comics = GetItems<ComicsSettings>("Comics");

    InitDialogs();
    InitQuests();
  }

  /// <summary>
  /// Loads all assets of type T under Settings/path and registers each by its Guid before returning
  /// the array unchanged; a repeated Guid makes settings.Add throw, which aborts the whole
  /// constructor.
  /// </summary>
  private T[] GetItems<T>(string path) where T : BaseSettings
  {
    var items = Resources.LoadAll<T>("Settings/" + path);
    foreach (var item in items)
    {
      Guid id = item.GetID();
      settings.Add(id, item as BaseSettings);
    }
    return items;
  }

  /// <summary>
  /// Flattens each dialog's items into DialogItems, keyed by their own Guid, so any line can be
  /// found without knowing its dialog; a repeated item Guid throws.
  /// </summary>
  private void InitDialogs()
  {
    DialogItems = new SortedList<Guid, DialogSettings.Item>();
    foreach (var dialog in Dialogs)
    {
      for (int i=0; i<dialog.Count; ++i)
      {
        Guid id = dialog.GetItemID(i);
        DialogItems.Add(id, dialog.GetItem(i));
      }
    }
  }

  /// <summary>
  /// Collects the Guid of every quest with IsEndOfFreemium set, in Quests order. Quest item Guids
  /// go into a local sorted list whose Add throws on a repeat, so two quest items that share a Guid
  /// stop loading.
  /// </summary>
  private void InitQuests()
  {
    EndOfFreemiumQuests = new List<Guid>();
    SortedList<Guid, bool> quests = new SortedList<Guid, bool>();

    foreach (var quest in Quests)
    {
      for (int i = 0; i < quest.Items.Count; ++i)
      {
        Guid id = quest.GetItemID(i);
        quests.Add(id, true);
      }

      if (quest.IsEndOfFreemium)
      {
        EndOfFreemiumQuests.Add(quest.GetID());
      }
    }
  }

  /// <summary>
  /// Returns the asset registered under id when it is of type T. Otherwise it falls back to the
  /// first registered asset of type T in Guid order, and returns null only when no asset of that
  /// type was loaded. Example: an id missing from the registry, asked for as ScrollSettings, yields
  /// whichever ScrollSettings has the smallest Guid.
  /// </summary>
  public T GetByID<T>(Guid id) where T : BaseSettings
  {
    BaseSettings result = null;

    if (settings.TryGetValue(id, out result) && result is T)
    {
      return result as T;
    }
    foreach (var v in settings)
    {
      if (v.Value is T)
      {
        return v.Value as T;
      }
    }
    return null;
  }

  /// <summary>
  /// Filled by InitQuests; empty when no quest is marked.
  /// </summary>
  public List<Guid> EndOfFreemiumQuests { get; private set; }

  public UnitsSettings Enemies { get; private set; }

  /// <summary>
  /// Npc units stay a plain array with no named properties.
  /// </summary>
  public UnitSettings[] Npc { get; private set; }

  public HeroSettings Warrior { get; private set; }

  public HeroSettings Archer { get; private set; }

  public QuestSettings[] Quests { get; private set; }

  public DialogSettings[] Dialogs { get; private set; }

  public QuestItemSettings[] QuestItems { get; private set; }

  /// <summary>
  /// Holds only items with templates; see the constructor.
  /// </summary>
  public ItemsSettings Items { get; private set; }

  public ScrollsSettings Scrolls { get; private set; }

  public BottlesSettings Bottles { get; private set; }

  public RaritySettings[] Rarities { get; private set; }

  public SkillsSettings Skills { get; private set; }

  public SkillsAmuletSettings SkillsAmulet { get; private set; }

  public ImprovementsSettings Improvements { get; private set; }

  public BasicRoomSettings Room { get; private set; }

  public SoundSettings Sound { get; private set; }

  public ShopSettings Shop { get; private set; }

  public BankSettings Bank { get; private set; }

  public WorkshopSettings Workshop { get; private set; }

  public PlayerSettings Player { get; private set; }

  public BuildSettings Build { get; private set; }

  public AdvertisementSettings Advertisement { get; private set; }

  public CharacterSettings[] Characters { get; private set; }

  public BuildingSettings[] Buildings { get; private set; }

  public TutorialSettings[] Tutorials { get; private set; }

  public HintSettings[] Hints { get; private set; }

  public ComicsSettings[] Comics { get; private set; }

  /// <summary>
  /// Filled by InitDialogs from the items of every dialog.
  /// </summary>
  public SortedList<Guid, DialogSettings.Item> DialogItems { get; private set; }
}

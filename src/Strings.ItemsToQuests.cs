public static partial class Strings
{
    /* Items/Scrolls */

    public static partial class Items_Scrolls_IceArrow
    {
        /// <summary>
        /// Each read of this expression-bodied property calls Get with the fixed key. No string is
        /// stored when the type initializes, so the value is whatever Get returns at the moment of
        /// the read. The key is the class name with underscores turned into slashes, plus the
        /// property name: "Items_Scrolls_IceArrow" and "Name" give "Items/Scrolls/IceArrow/Name".
        /// </summary>
        public static string Name => Get("Items/Scrolls/IceArrow/Name");
        /// <summary>
        /// Use shares the "Items/Scrolls/IceArrow/" prefix with Name and differs only in its last
        /// segment. Get receives the string literal, not the property name. Renaming a property
        /// leaves the lookup unchanged, while editing the literal changes which entry is read.
        /// </summary>
        public static string Use => Get("Items/Scrolls/IceArrow/Use");
    }

    /// <summary>
    /// IceStorm has the same layout as the scroll classes below it: Description, Name and Use, each
    /// mapped to "Items/Scrolls/IceStorm/" followed by that property's name.
    /// </summary>
    public static class Items_Scrolls_IceStorm
    {
        /// <summary>
        /// Nothing in these accessors caches the text. Code that shows this description every frame
        /// calls Get once per read, so a caller that needs a stable value should read it once and
        /// keep the result.
        /// </summary>
        public static string Description => Get("Items/Scrolls/IceStorm/Description");
        public static string Name => Get("Items/Scrolls/IceStorm/Name");
        public static string Use => Get("Items/Scrolls/IceStorm/Use");
    }

    /// <summary>
    /// Lightning follows the Items_Scrolls_ pattern, so its three keys are
    /// "Items/Scrolls/Lightning/Description", "Items/Scrolls/Lightning/Name" and
    /// "Items/Scrolls/Lightning/Use".
    /// </summary>
    public static class Items_Scrolls_Lightning
    {
        public static string Description => Get("Items/Scrolls/Lightning/Description");
        public static string Name => Get("Items/Scrolls/Lightning/Name");
        public static string Use => Get("Items/Scrolls/Lightning/Use");
    }

    /// <summary>
    /// Repair's keys sit under "Items/Scrolls/Repair/". Each getter is independent, so adding or
    /// removing one property affects no other lookup.
    /// </summary>
    public static class Items_Scrolls_Repair
    {
        public static string Description => Get("Items/Scrolls/Repair/Description");
        public static string Name => Get("Items/Scrolls/Repair/Name");
        public static string Use => Get("Items/Scrolls/Repair/Use");
    }

    /// <summary>
    /// StoneSkin keeps the one-class-per-scroll shape. The class name carries the folder path and
    /// the property carries the leaf.
    /// </summary>
    public static class Items_Scrolls_StoneSkin
    {
        public static string Description => Get("Items/Scrolls/StoneSkin/Description");
        public static string Name => Get("Items/Scrolls/StoneSkin/Name");
        public static string Use => Get("Items/Scrolls/StoneSkin/Use");
    }

    /// <summary>
    /// Teleport's three getters map to "Items/Scrolls/Teleport/" plus Description, Name or Use.
    /// </summary>
    public static class Items_Scrolls_Teleport
    {
        public static string Description => Get("Items/Scrolls/Teleport/Description");
        public static string Name => Get("Items/Scrolls/Teleport/Name");
        public static string Use => Get("Items/Scrolls/Teleport/Use");
    }

    /// <summary>
    /// Time uses "Items/Scrolls/Time/" as its prefix, which must stay distinct from the TimeLoop
    /// prefix that follows.
    /// </summary>
    public static class Items_Scrolls_Time
    {
        public static string Description => Get("Items/Scrolls/Time/Description");
        public static string Name => Get("Items/Scrolls/Time/Name");
        public static string Use => Get("Items/Scrolls/Time/Use");
    }

    /// <summary>
    /// "Items/Scrolls/Time/" and "Items/Scrolls/TimeLoop/" share leading characters, but the
    /// segment ends at the slash. "Items/Scrolls/Time/Name" and "Items/Scrolls/TimeLoop/Name" are
    /// therefore different strings and read different entries.
    /// </summary>
    public static class Items_Scrolls_TimeLoop
    {
        public static string Description => Get("Items/Scrolls/TimeLoop/Description");
        public static string Name => Get("Items/Scrolls/TimeLoop/Name");
        public static string Use => Get("Items/Scrolls/TimeLoop/Use");
    }

    /// <summary>
    /// ToVillage closes the scroll section. A new property here needs a getter whose literal is
    /// "Items/Scrolls/ToVillage/" followed by the new leaf name.
    /// </summary>
    public static class Items_Scrolls_ToVillage
    {
        public static string Description => Get("Items/Scrolls/ToVillage/Description");
        public static string Name => Get("Items/Scrolls/ToVillage/Name");
        public static string Use => Get("Items/Scrolls/ToVillage/Use");
    }

    /* Items/Skills */

    public static class Items_Skills
    {
        /// <summary>
        /// This key sits one level above the per-skill classes. "Items/Skills/NoSkills" is a
        /// sibling of folders such as "Items/Skills/Fire/", not inside any skill's prefix, which is
        /// why it lives in a class named just Items_Skills.
        /// </summary>
        public static string NoSkills => Get("Items/Skills/NoSkills");
    }

    /// <summary>
    /// Bag exposes only a Description key, "Items/Skills/Bag/Description", and no Name or
    /// FlowMessage.
    /// </summary>
    public static class Items_Skills_Bag
    {
        public static string Description => Get("Items/Skills/Bag/Description");
    }

    /// <summary>
    /// Belt has the same single-key shape as Bag, under "Items/Skills/Belt/".
    /// </summary>
    public static class Items_Skills_Belt
    {
        public static string Description => Get("Items/Skills/Belt/Description");
    }

    /// <summary>
    /// Block exposes only FlowMessage. Keys are per class, so Block's FlowMessage and Crit's
    /// FlowMessage are different entries despite the shared property name.
    /// </summary>
    public static class Items_Skills_Block
    {
        public static string FlowMessage => Get("Items/Skills/Block/FlowMessage");
    }

    /// <summary>
    /// Crit mirrors Block: one key, "Items/Skills/Crit/FlowMessage".
    /// </summary>
    public static class Items_Skills_Crit
    {
        public static string FlowMessage => Get("Items/Skills/Crit/FlowMessage");
    }

    /// <summary>
    /// Fire begins the skills that carry all three leaves. Description, FlowMessage and Name each
    /// resolve under "Items/Skills/Fire/".
    /// </summary>
    public static class Items_Skills_Fire
    {
        public static string Description => Get("Items/Skills/Fire/Description");
        /// <summary>
        /// FlowMessage is looked up separately from Description and Name, so each of the three can
        /// hold different text for the same skill.
        /// </summary>
        public static string FlowMessage => Get("Items/Skills/Fire/FlowMessage");
        public static string Name => Get("Items/Skills/Fire/Name");
    }

    /// <summary>
    /// Ice repeats Fire's three-key layout under "Items/Skills/Ice/".
    /// </summary>
    public static class Items_Skills_Ice
    {
        public static string Description => Get("Items/Skills/Ice/Description");
        public static string FlowMessage => Get("Items/Skills/Ice/FlowMessage");
        public static string Name => Get("Items/Skills/Ice/Name");
    }

    /// <summary>
    /// Retribution's keys follow the same scheme, for example
    /// "Items/Skills/Retribution/FlowMessage".
    /// </summary>
    public static class Items_Skills_Retribution
    {
        public static string Description => Get("Items/Skills/Retribution/Description");
        public static string FlowMessage => Get("Items/Skills/Retribution/FlowMessage");
        public static string Name => Get("Items/Skills/Retribution/Name");
    }

    /// <summary>
    /// Storm, like the other three-leaf skills, maps each property name to its own entry under
    /// "Items/Skills/Storm/".
    /// </summary>
    public static class Items_Skills_Storm
    {
        public static string Description => Get("Items/Skills/Storm/Description");
        public static string FlowMessage => Get("Items/Skills/Storm/FlowMessage");
        public static string Name => Get("Items/Skills/Storm/Name");
    }

    /// <summary>
    /// Thunder's keys sit under "Items/Skills/Thunder/".
    /// </summary>
    public static class Items_Skills_Thunder
    {
        public static string Description => Get("Items/Skills/Thunder/Description");
        public static string FlowMessage => Get("Items/Skills/Thunder/FlowMessage");
        public static string Name => Get("Items/Skills/Thunder/Name");
    }

    /// <summary>
    /// Vampire is the last per-skill class. Its keys end in Description, FlowMessage and Name, like
    /// the five classes above.
    /// </summary>
    public static class Items_Skills_Vampire
    {
        public static string Description => Get("Items/Skills/Vampire/Description");
        public static string FlowMessage => Get("Items/Skills/Vampire/FlowMessage");
        public static string Name => Get("Items/Skills/Vampire/Name");
    }

    /* Items/SkillsAmulet */

    public static class Items_SkillsAmulet_Banishment
    {
        /// <summary>
        /// The amulet classes use "Items/SkillsAmulet/" as their folder. A key such as
        /// "Items/SkillsAmulet/Health/Name" begins with the characters "Items/Skills" but belongs
        /// to a different path segment, so it cannot match any "Items/Skills/" key.
        /// </summary>
        public static string Description => Get("Items/SkillsAmulet/Banishment/Description");
        public static string Name => Get("Items/SkillsAmulet/Banishment/Name");
    }

    /// <summary>
    /// Element, Health and Speed match Banishment: Description and Name only.
    /// </summary>
    public static class Items_SkillsAmulet_Element
    {
        public static string Description => Get("Items/SkillsAmulet/Element/Description");
        public static string Name => Get("Items/SkillsAmulet/Element/Name");
    }

    /// <summary>
    /// Health's keys are "Items/SkillsAmulet/Health/Description" and
    /// "Items/SkillsAmulet/Health/Name".
    /// </summary>
    public static class Items_SkillsAmulet_Health
    {
        public static string Description => Get("Items/SkillsAmulet/Health/Description");
        public static string Name => Get("Items/SkillsAmulet/Health/Name");
    }

    /// <summary>
    /// Speed closes the amulet section with the same two leaves.
    /// </summary>
    public static class Items_SkillsAmulet_Speed
    {
        public static string Description => Get("Items/SkillsAmulet/Speed/Description");
        public static string Name => Get("Items/SkillsAmulet/Speed/Name");
    }

    /* Items/Types */

    public static class Items_Types
    {
        /// <summary>
        /// Item type labels are flat keys directly under "Items/Types/", with no per-type subclass.
        /// Each property is a single leaf such as "Items/Types/Bottle".
        /// </summary>
        public static string Bottle => Get("Items/Types/Bottle");
        public static string FireMagic => Get("Items/Types/FireMagic");
        public static string IceMagic => Get("Items/Types/IceMagic");
        public static string LightningMagic => Get("Items/Types/LightningMagic");
        public static string Utils => Get("Items/Types/Utils");
    }

    /* Languages */

    public static class Languages
    {
        /// <summary>
        /// The language names are fetched through Get too. Labels such as the one for English go
        /// through the same lookup as every other string rather than being fixed text.
        /// </summary>
        public static string English => Get("Languages/English");
        public static string Russian => Get("Languages/Russian");
    }

    /* LocalNotifications */

    public static class LocalNotifications
    {
        /// <summary>
        /// Notification texts resolve under "LocalNotifications/". Like every accessor, each read
        /// calls Get again, so the text must be read at the point the notification is built.
        /// </summary>
        public static string HealTimer => Get("LocalNotifications/HealTimer");
        public static string MonsterAttack => Get("LocalNotifications/MonsterAttack");
        public static string RepairTimer => Get("LocalNotifications/RepairTimer");
    }

    /* Menu */

    public static class Menu
    {
        /// <summary>
        /// Menu entries are flat keys under "Menu/", one per property.
        /// </summary>
        public static string Caption => Get("Menu/Caption");
        public static string Continue => Get("Menu/Continue");
        public static string Developers => Get("Menu/Developers");
        public static string Exit => Get("Menu/Exit");
        public static string Options => Get("Menu/Options");
        /// <summary>
        /// "Menu/Restart" is a key here and also the prefix of "Menu/Restart/Confirm". A C# class
        /// cannot hold both a property and a nested type named Restart, so the confirm text lives
        /// in the sibling class Menu_Restart.
        /// </summary>
        public static string Restart => Get("Menu/Restart");
    }

    public static class Menu_Restart
    {
        /// <summary>
        /// The key nests one level below Menu.Restart's key: "Menu/Restart" plus "/Confirm".
        /// </summary>
        public static string Confirm => Get("Menu/Restart/Confirm");
    }

    /* Messages */

    public static class Messages
    {
        /// <summary>
        /// The trailing digit is part of the key, so BuildingIsLocked1, 2 and 3 are three separate
        /// entries. A caller picks one by property; no index is computed here.
        /// </summary>
        public static string BuildingIsLocked1 => Get("Messages/BuildingIsLocked1");
        public static string BuildingIsLocked2 => Get("Messages/BuildingIsLocked2");
        public static string BuildingIsLocked3 => Get("Messages/BuildingIsLocked3");
        /// <summary>
        /// Message keys are flat under "Messages/", and the property name repeats the last segment
        /// as it stands.
        /// </summary>
        public static string CanNotChangeHeroPortalOpen => Get("Messages/CanNotChangeHeroPortalOpen");
        public static string CanNotRemoveFromPlayer => Get("Messages/CanNotRemoveFromPlayer");
        public static string CanNotRepair => Get("Messages/CanNotRepair");
        public static string DangeonIsLocked => Get("Messages/DangeonIsLocked");
        public static string EnemySoFar => Get("Messages/EnemySoFar");
        public static string ForestIsLocked => Get("Messages/ForestIsLocked");
        public static string ForgerBusy => Get("Messages/ForgerBusy");
        /// <summary>
        /// ItemChangeStrength and the other message getters take no arguments. Any value
        /// substituted into the text has to be handled by the caller after the string returns.
        /// </summary>
        public static string ItemChangeStrength => Get("Messages/ItemChangeStrength");
        public static string ItemOnlyFor => Get("Messages/ItemOnlyFor");
        public static string NeedMagic => Get("Messages/NeedMagic");
        public static string NoAd => Get("Messages/NoAd");
        public static string NoBag => Get("Messages/NoBag");
        public static string NoBelt => Get("Messages/NoBelt");
        public static string NoBullets => Get("Messages/NoBullets");
        /// <summary>
        /// As elsewhere, the literal decides the entry read, so two properties must never share a
        /// literal unless they are meant to return identical text.
        /// </summary>
        public static string NoFreeSlots => Get("Messages/NoFreeSlots");
        public static string NoInventory => Get("Messages/NoInventory");
        public static string NoKeys => Get("Messages/NoKeys");
        public static string NoLevelToEquip => Get("Messages/NoLevelToEquip");
        public static string NoNeedRepair => Get("Messages/NoNeedRepair");
        public static string NoPlaceForQuestItem => Get("Messages/NoPlaceForQuestItem");
        public static string NoRage => Get("Messages/NoRage");
        public static string PlayerWillDie => Get("Messages/PlayerWillDie");
        public static string PlayerWillExit => Get("Messages/PlayerWillExit");
        /// <summary>
        /// QuestStageStarted and QuestStageUpdated are two separate keys, so the started and
        /// updated notices can differ in wording.
        /// </summary>
        public static string QuestStageStarted => Get("Messages/QuestStageStarted");
        public static string QuestStageUpdated => Get("Messages/QuestStageUpdated");
        public static string ReturnToPortalOnly => Get("Messages/ReturnToPortalOnly");
        /// <summary>
        /// StrengthWarning1 through 3 follow the same numbered-key pattern as BuildingIsLocked,
        /// with three independent entries.
        /// </summary>
        public static string StrengthWarning1 => Get("Messages/StrengthWarning1");
        public static string StrengthWarning2 => Get("Messages/StrengthWarning2");
        public static string StrengthWarning3 => Get("Messages/StrengthWarning3");
        public static string TimerEnd => Get("Messages/TimerEnd");
        public static string ToSmallBag => Get("Messages/ToSmallBag");
        /// <summary>
        /// ToSmallBelt pairs with ToSmallBag above. Each class and message name keeps its exact
        /// spelling, and the literal matches it character for character.
        /// </summary>
        public static string ToSmallBelt => Get("Messages/ToSmallBelt");
    }

    /* Player/Heroes */

    public static class Player_Heroes_Archer
    {
        /// <summary>
        /// Each hero class has the same three leaves, ItemFor, LockText and Name, under
        /// "Player/Heroes/Archer/".
        /// </summary>
        public static string ItemFor => Get("Player/Heroes/Archer/ItemFor");
        public static string LockText => Get("Player/Heroes/Archer/LockText");
        public static string Name => Get("Player/Heroes/Archer/Name");
    }

    /// <summary>
    /// Warrior mirrors Archer's keys under "Player/Heroes/Warrior/". A hero class added later would
    /// need the same three leaves for code that reads them uniformly.
    /// </summary>
    public static class Player_Heroes_Warrior
    {
        public static string ItemFor => Get("Player/Heroes/Warrior/ItemFor");
        public static string LockText => Get("Player/Heroes/Warrior/LockText");
        public static string Name => Get("Player/Heroes/Warrior/Name");
    }

    /* Player/Improvement */

    public static class Player_Improvement_ArrowsBase
    {
        /// <summary>
        /// Every improvement class exposes Description and Name under "Player/Improvement/"
        /// followed by the improvement's folder.
        /// </summary>
        public static string Description => Get("Player/Improvement/ArrowsBase/Description");
        public static string Name => Get("Player/Improvement/ArrowsBase/Name");
    }

    /// <summary>
    /// Attack's keys are "Player/Improvement/Attack/Description" and
    /// "Player/Improvement/Attack/Name".
    /// </summary>
    public static class Player_Improvement_Attack
    {
        public static string Description => Get("Player/Improvement/Attack/Description");
        public static string Name => Get("Player/Improvement/Attack/Name");
    }

    /// <summary>
    /// CritAttack's folder is a single segment, "CritAttack". It is not nested under Attack.
    /// </summary>
    public static class Player_Improvement_CritAttack
    {
        public static string Description => Get("Player/Improvement/CritAttack/Description");
        public static string Name => Get("Player/Improvement/CritAttack/Name");
    }

    public static class Player_Improvement_EarthMagic
    {
        public static string Description => Get("Player/Improvement/EarthMagic/Description");
        public static string Name => Get("Player/Improvement/EarthMagic/Name");
    }

    /// <summary>
    /// FireMagic here reads "Player/Improvement/FireMagic/". This is a different key from
    /// Items_Types.FireMagic, which reads "Items/Types/FireMagic".
    /// </summary>
    public static class Player_Improvement_FireMagic
    {
        public static string Description => Get("Player/Improvement/FireMagic/Description");
        public static string Name => Get("Player/Improvement/FireMagic/Name");
    }

    public static class Player_Improvement_Health
    {
        public static string Description => Get("Player/Improvement/Health/Description");
        public static string Name => Get("Player/Improvement/Health/Name");
    }

    /// <summary>
    /// IceMagic keeps the two-leaf layout, like EarthMagic, FireMagic and LightningMagic around it.
    /// </summary>
    public static class Player_Improvement_IceMagic
    {
        public static string Description => Get("Player/Improvement/IceMagic/Description");
        public static string Name => Get("Player/Improvement/IceMagic/Name");
    }

    public static class Player_Improvement_LightningMagic
    {
        public static string Description => Get("Player/Improvement/LightningMagic/Description");
        public static string Name => Get("Player/Improvement/LightningMagic/Name");
    }

    public static class Player_Improvement_Power
    {
        public static string Description => Get("Player/Improvement/Power/Description");
        public static string Name => Get("Player/Improvement/Power/Name");
    }

    /// <summary>
    /// Rage, RageAttack and RageBase are three separate folders. "Player/Improvement/Rage/" is a
    /// prefix of none of the others because the slash ends the segment.
    /// </summary>
    public static class Player_Improvement_Rage
    {
        public static string Description => Get("Player/Improvement/Rage/Description");
        public static string Name => Get("Player/Improvement/Rage/Name");
    }

    public static class Player_Improvement_RageAttack
    {
        public static string Description => Get("Player/Improvement/RageAttack/Description");
        public static string Name => Get("Player/Improvement/RageAttack/Name");
    }

    public static class Player_Improvement_RageBase
    {
        public static string Description => Get("Player/Improvement/RageBase/Description");
        public static string Name => Get("Player/Improvement/RageBase/Name");
    }

    /// <summary>
    /// TurnsBase closes the improvement section with the same Description and Name pair.
    /// </summary>
    public static class Player_Improvement_TurnsBase
    {
        public static string Description => Get("Player/Improvement/TurnsBase/Description");
        public static string Name => Get("Player/Improvement/TurnsBase/Name");
    }

    /* QuestItems */

    public static class QuestItems
    {
        /// <summary>
        /// Quest item names are flat keys under "QuestItems/", read without a per-item subclass.
        /// </summary>
        public static string Centipede => Get("QuestItems/Centipede");
        public static string CrownCenterPiece => Get("QuestItems/CrownCenterPiece");
        public static string DewDrop => Get("QuestItems/DewDrop");
        public static string DropOfResin => Get("QuestItems/DropOfResin");
        public static string MagikScroll => Get("QuestItems/MagikScroll");
        public static string Skull => Get("QuestItems/Skull");
        public static string WolfTrail => Get("QuestItems/WolfTrail");
    }

    /* Quests */

    public static partial class Quests
    {
        /// <summary>
        /// Quest keys are "Quests/" plus an identifier string plus a suffix. C# identifiers cannot
        /// contain hyphens or begin with a digit, so the property name turns each hyphen into an
        /// underscore and adds a leading underscore: "000f31c1-3dd9-..._Answer" becomes
        /// _000f31c1_3dd9_..._Answer.
        /// </summary>
        public static string _000f31c1_3dd9_4d1a_894e_06ad801b3e23_Answer => Get("Quests/000f31c1-3dd9-4d1a-894e-06ad801b3e23_Answer");
        /// <summary>
        /// The same identifier string with the _Text suffix is a separate key. One identifier can
        /// carry several suffixes, each read on its own.
        /// </summary>
        public static string _000f31c1_3dd9_4d1a_894e_06ad801b3e23_Text => Get("Quests/000f31c1-3dd9-4d1a-894e-06ad801b3e23_Text");
        public static string _003087bf_eb78_46fa_9d5e_eaa838d36c24_Answer => Get("Quests/003087bf-eb78-46fa-9d5e-eaa838d36c24_Answer");
        public static string _003087bf_eb78_46fa_9d5e_eaa838d36c24_Text => Get("Quests/003087bf-eb78-46fa-9d5e-eaa838d36c24_Text");
        /// <summary>
        /// This identifier string appears here only with the _Answer suffix. Each property stands
        /// alone, and none of them assumes a matching _Text property.
        /// </summary>
        public static string _00bea8f4_dcca_45c7_a7a1_b6caa6d86803_Answer => Get("Quests/00bea8f4-dcca-45c7-a7a1-b6caa6d86803_Answer");
        public static string _01f8f601_1b37_4bef_830a_e6dd20b1186b_Answer => Get("Quests/01f8f601-1b37-4bef-830a-e6dd20b1186b_Answer");
        public static string _020a734c_18cf_43d0_8f31_c0fb84029804_Text => Get("Quests/020a734c-18cf-43d0-8f31-c0fb84029804_Text");
        public static string _02492fc3_038e_49e5_b733_bf0f5e48a913_Text => Get("Quests/02492fc3-038e-49e5-b733-bf0f5e48a913_Text");
        public static string _02573c62_113e_42ca_8321_b329510cb5fa_Text => Get("Quests/02573c62-113e-42ca-8321-b329510cb5fa_Text");
        public static string _03e4504c_b605_4780_a81e_e156d516f68d_Text => Get("Quests/03e4504c-b605-4780-a81e-e156d516f68d_Text");
        public static string _051231c1_c252_4fcf_b6c2_1d9bfa4ced3b_Text => Get("Quests/051231c1-c252-4fcf-b6c2-1d9bfa4ced3b_Text");
        public static string _054255ee_50ef_4bde_8211_5bc5ad845400_Text => Get("Quests/054255ee-50ef-4bde-8211-5bc5ad845400_Text");
        public static string _05bcd64c_556a_4a07_a6e9_50590a8f925c_Answer => Get("Quests/05bcd64c-556a-4a07-a6e9-50590a8f925c_Answer");
        /// <summary>
        /// _Description and _Name make up a second suffix pair, distinct from the _Text and _Answer
        /// pairs. Here both are keyed by the same identifier string.
        /// </summary>
        public static string _06a45d91_ba94_4133_8e0e_c3d88e5ccb8c_Description => Get("Quests/06a45d91-ba94-4133-8e0e-c3d88e5ccb8c_Description");
        public static string _06a45d91_ba94_4133_8e0e_c3d88e5ccb8c_Name => Get("Quests/06a45d91-ba94-4133-8e0e-c3d88e5ccb8c_Name");
        public static string _06f42c73_9e01_4452_acff_a908ebfa33d3_Answer => Get("Quests/06f42c73-9e01-4452-acff-a908ebfa33d3_Answer");
        public static string _06f9a349_5ecd_4157_ba6e_f226dcc1c8ab_Text => Get("Quests/06f9a349-5ecd-4157-ba6e-f226dcc1c8ab_Text");
        public static string _07b11bb9_b0f8_48e7_9f83_f2cf9ac2e9ba_Text => Get("Quests/07b11bb9-b0f8-48e7-9f83-f2cf9ac2e9ba_Text");
        public static string _08c6e20b_c54a_4786_9637_1e7bf0620e27_Answer => Get("Quests/08c6e20b-c54a-4786-9637-1e7bf0620e27_Answer");
        public static string _08c8c43c_a211_4475_a7a1_202b891404fb_Text => Get("Quests/08c8c43c-a211-4475-a7a1-202b891404fb_Text");
        public static string _08ca7c30_1558_4ee3_b86b_a7428b36428e_Text => Get("Quests/08ca7c30-1558-4ee3-b86b-a7428b36428e_Text");
        public static string _0b700cf1_7e6d_4cf9_b882_cc9c3aa01759_Answer => Get("Quests/0b700cf1-7e6d-4cf9-b882-cc9c3aa01759_Answer");
        public static string _0bfacf06_1bbf_4308_abff_11767faae11e_Answer => Get("Quests/0bfacf06-1bbf-4308-abff-11767faae11e_Answer");
        public static string _0bfd504c_1119_4821_94d4_d4c5a7e56732_Text => Get("Quests/0bfd504c-1119-4821-94d4-d4c5a7e56732_Text");
        /// <summary>
        /// Properties are ordered by their key strings, which puts all suffixes of one identifier
        /// next to each other. The order has no effect at runtime.
        /// </summary>
        public static string _0c08fa86_e725_4cca_97b9_22211500416b_Description => Get("Quests/0c08fa86-e725-4cca-97b9-22211500416b_Description");
        public static string _0c08fa86_e725_4cca_97b9_22211500416b_Name => Get("Quests/0c08fa86-e725-4cca-97b9-22211500416b_Name");
        public static string _0cacbb5a_8d1d_45db_9d37_fc9d4fc70cf7_Answer => Get("Quests/0cacbb5a-8d1d-45db-9d37-fc9d4fc70cf7_Answer");
        public static string _0cacbb5a_8d1d_45db_9d37_fc9d4fc70cf7_Text => Get("Quests/0cacbb5a-8d1d-45db-9d37-fc9d4fc70cf7_Text");
        public static string _0d95a665_bd72_4dbe_94d2_bd64d4227188_Text => Get("Quests/0d95a665-bd72-4dbe-94d2-bd64d4227188_Text");
        public static string _0e261b73_0333_46e4_8e29_bc37892d59a1_Description => Get("Quests/0e261b73-0333-46e4-8e29-bc37892d59a1_Description");
        public static string _0e261b73_0333_46e4_8e29_bc37892d59a1_Name => Get("Quests/0e261b73-0333-46e4-8e29-bc37892d59a1_Name");
        public static string _0e7b31db_b0bc_4de8_b05f_752c975f13b4_Text => Get("Quests/0e7b31db-b0bc-4de8-b05f-752c975f13b4_Text");
        public static string _0eba4c62_1b49_4093_8b9f_99cad3e10b84_Description => Get("Quests/0eba4c62-1b49-4093-8b9f-99cad3e10b84_Description");
        public static string _0eba4c62_1b49_4093_8b9f_99cad3e10b84_Name => Get("Quests/0eba4c62-1b49-4093-8b9f-99cad3e10b84_Name");
        public static string _0f3700d1_e59c_43c4_a878_683b16c16739_Text => Get("Quests/0f3700d1-e59c-43c4-a878-683b16c16739_Text");
        public static string _104e6211_8b9c_4499_8564_ac9fdb1c3270_Text => Get("Quests/104e6211-8b9c-4499-8564-ac9fdb1c3270_Text");
        /// <summary>
        /// To find the property for a given key, replace "Quests/" with an underscore and every
        /// hyphen with an underscore; the suffix stays unchanged.
        /// </summary>
        public static string _106b0c97_25eb_46a3_bb4e_41dd39d6032f_Answer => Get("Quests/106b0c97-25eb-46a3-bb4e-41dd39d6032f_Answer");
        public static string _11d385d5_0610_443f_9129_1aed8bfd21da_Text => Get("Quests/11d385d5-0610-443f-9129-1aed8bfd21da_Text");
        public static string _12716e82_84d8_4579_8a61_361352db03d8_Answer => Get("Quests/12716e82-84d8-4579-8a61-361352db03d8_Answer");
        public static string _12716e82_84d8_4579_8a61_361352db03d8_Text => Get("Quests/12716e82-84d8-4579-8a61-361352db03d8_Text");
        public static string _12b83605_3653_4042_92ac_eacae23213d5_Description => Get("Quests/12b83605-3653-4042-92ac-eacae23213d5_Description");
        public static string _12b83605_3653_4042_92ac_eacae23213d5_Name => Get("Quests/12b83605-3653-4042-92ac-eacae23213d5_Name");
        public static string _12ce29fe_5d94_420f_b72d_b9919710111e_Text => Get("Quests/12ce29fe-5d94-420f-b72d-b9919710111e_Text");
        public static string _1450dcd4_90e2_4787_85fc_a87702795dd3_Answer => Get("Quests/1450dcd4-90e2-4787-85fc-a87702795dd3_Answer");
        public static string _1450dcd4_90e2_4787_85fc_a87702795dd3_Text => Get("Quests/1450dcd4-90e2-4787-85fc-a87702795dd3_Text");
        public static string _14988e50_8541_47fa_b77a_588889ace3eb_Answer => Get("Quests/14988e50-8541-47fa-b77a-588889ace3eb_Answer");
        public static string _14f87223_f5c4_4fa2_a31d_fdcea05d44a7_Answer => Get("Quests/14f87223-f5c4-4fa2-a31d-fdcea05d44a7_Answer");
        public static string _15bc7c0e_a34f_45bc_af2d_2f58386f9aa1_Answer => Get("Quests/15bc7c0e-a34f-45bc-af2d-2f58386f9aa1_Answer");
        public static string _15bc7c0e_a34f_45bc_af2d_2f58386f9aa1_Text => Get("Quests/15bc7c0e-a34f-45bc-af2d-2f58386f9aa1_Text");
        public static string _15bf7e80_282e_4422_af02_b60c86029e2d_Answer => Get("Quests/15bf7e80-282e-4422-af02-b60c86029e2d_Answer");
        public static string _15bf7e80_282e_4422_af02_b60c86029e2d_Text => Get("Quests/15bf7e80-282e-4422-af02-b60c86029e2d_Text");
        /// <summary>
        /// Like every getter in this class, the literal is the only input to Get, so two properties
        /// with the same identifier string but different suffixes never return each other's text.
        /// </summary>
        public static string _15c236a0_4320_4b27_8ff8_20802282b95e_Text => Get("Quests/15c236a0-4320-4b27-8ff8-20802282b95e_Text");
        public static string _15f06fef_98c4_442a_92e3_2f437e7d00e8_Text => Get("Quests/15f06fef-98c4-442a-92e3-2f437e7d00e8_Text");
        public static string _1697e370_b8bc_4416_b6f6_fb77546d3ca5_Answer => Get("Quests/1697e370-b8bc-4416-b6f6-fb77546d3ca5_Answer");
        public static string _1729fa21_5771_4497_9017_d33d7b2d04a9_Text => Get("Quests/1729fa21-5771-4497-9017-d33d7b2d04a9_Text");
        public static string _17a6ace6_92ab_44c6_8646_2054f3cb5bb5_Answer => Get("Quests/17a6ace6-92ab-44c6-8646-2054f3cb5bb5_Answer");
        public static string _180afda2_dcf5_4db9_91fa_98939f440f68_Text => Get("Quests/180afda2-dcf5-4db9-91fa-98939f440f68_Text");
        public static string _1891e0be_68b9_45b3_bc1b_c441cec44f17_Text => Get("Quests/1891e0be-68b9-45b3-bc1b-c441cec44f17_Text");
        public static string _18d97ce7_7be0_4b66_810b_65dbafaba270_Answer => Get("Quests/18d97ce7-7be0-4b66-810b-65dbafaba270_Answer");
        public static string _196cb2c6_312e_42b7_a105_84250fb28929_Text => Get("Quests/196cb2c6-312e-42b7-a105-84250fb28929_Text");
        public static string _19cb74c6_59f9_48e1_89f7_eb1b6f0b07dc_Text => Get("Quests/19cb74c6-59f9-48e1-89f7-eb1b6f0b07dc_Text");
        /// <summary>
        /// The last quest accessor follows the same mapping: the identifier string and the _Answer
        /// suffix go unchanged into the key after "Quests/".
        /// </summary>
        public static string _19d54fa8_e03b_4066_8c9f_4c23624dda4d_Answer => Get("Quests/19d54fa8-e03b-4066-8c9f-4c23624dda4d_Answer");
    }
}

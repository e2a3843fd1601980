public static partial class Strings {
	
	/// <summary>
	/// Every nested property below goes through this one-argument lookup. It reads
	/// LocalizationManager.IsRight2Left at call time, so the right-to-left fix follows whatever
	/// language is active at that moment. In a right-to-left language Get(t) returns the same
	/// string as Get(t, true); otherwise it returns the same as Get(t, false).
	/// </summary>
	public static string Get (string Term)
	{
		// Line length 0 and number flag false are the same trailing values the two-argument
		// overload passes. Nothing is cached here, so every call asks the manager again. A string
		// read after a language switch comes back in the new language, while text a caller stored
		// earlier keeps the old wording until it is fetched again.
		return I2.Loc.LocalizationManager.GetTermTranslation (Term, I2.Loc.LocalizationManager.IsRight2Left, 0, false);
	}

	/// <summary>
	/// Lets a caller set the right-to-left fix explicitly instead of taking it from the current
	/// language. For example, Get(term, false) returns the text without the fix even while a
	/// right-to-left language is active.
	/// </summary>
	public static string Get (string Term, bool FixForRTL)
	{
		// Passes the same 0 and false as the one-argument form, so Get(t,
		// LocalizationManager.IsRight2Left) and Get(t) always return the same string.
		return I2.Loc.LocalizationManager.GetTermTranslation (Term, FixForRTL, 0, false);
	}

	/// <summary>
	/// Adds a line length that is handed to the manager together with the fix flag, while number
	/// handling stays false. The value is forwarded unchanged with no range check here, so zero or
	/// negative values reach the manager exactly as given.
	/// </summary>
	public static string Get (string Term, bool FixForRTL, int maxLineLengthForRTL)
	{
		return I2.Loc.LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, false);
	}

	/// <summary>
	/// Full form with no defaults. Each argument goes straight through in the same order, so Get(t,
	/// f, n, false) and Get(t, f, n) return the same result.
	/// </summary>
	public static string Get (string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreNumbers)
	{
		return I2.Loc.LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, ignoreNumbers);
	}
	

	/// <summary>
	/// Each nested class groups the terms under one key path. The key segments before the last,
	/// joined by underscores, give the class name, and the last segment gives the property, so
	/// "Buildings/Bar" becomes Buildings.Bar. Every getter calls the one-argument Get, so all these
	/// properties use the current language's right-to-left setting and the default line length and
	/// number handling.
	/// </summary>
	public static class Buildings {
		/// <summary>
		/// The string literal, not the property name, decides which term is looked up. Renaming the
		/// property leaves the lookup as it is, but an edited literal has to match a term in the
		/// localization tables.
		/// </summary>
		public static string Bar { get { return Strings.Get ("Buildings/Bar"); } }
		public static string CityHall { get { return Strings.Get ("Buildings/CityHall"); } }
		public static string Dangeon { get { return Strings.Get ("Buildings/Dangeon"); } }
		public static string DarkForest { get { return Strings.Get ("Buildings/DarkForest"); } }
		public static string Fire { get { return Strings.Get ("Buildings/Fire"); } }
		public static string Forge { get { return Strings.Get ("Buildings/Forge"); } }
		public static string Shop { get { return Strings.Get ("Buildings/Shop"); } }
		public static string SmallHut { get { return Strings.Get ("Buildings/SmallHut"); } }
		public static string Tower { get { return Strings.Get ("Buildings/Tower"); } }
	}
	/// <summary>
	/// Each getter reads its own "Characters/&lt;Name&gt;" term on every access, so a name shown on
	/// screen reflects the language active when it was read.
	/// </summary>
	public static class Characters {
		public static string BartenderLei { get { return Strings.Get ("Characters/BartenderLei"); } }
		public static string BlindBeggarAegir { get { return Strings.Get ("Characters/BlindBeggarAegir"); } }
		public static string InnkeeperAlva { get { return Strings.Get ("Characters/InnkeeperAlva"); } }
		public static string Magnus { get { return Strings.Get ("Characters/Magnus"); } }
		public static string PolicemanBaldur { get { return Strings.Get ("Characters/PolicemanBaldur"); } }
		public static string ShopkeeperHorn { get { return Strings.Get ("Characters/ShopkeeperHorn"); } }
		public static string Skeleton { get { return Strings.Get ("Characters/Skeleton"); } }
		public static string SmithIndrik { get { return Strings.Get ("Characters/SmithIndrik"); } }
		public static string Solveig { get { return Strings.Get ("Characters/Solveig"); } }
		public static string VillageMageFrey { get { return Strings.Get ("Characters/VillageMageFrey"); } }
		public static string WitchHelga { get { return Strings.Get ("Characters/WitchHelga"); } }
		/// <summary>
		/// The lowercase first letter copies the key segment "mayorBaldur" as written. Property
		/// names here mirror their key segments rather than following a casing rule.
		/// </summary>
		public static string mayorBaldur { get { return Strings.Get ("Characters/mayorBaldur"); } }
	}
	/// <summary>
	/// The key "Comics/Comics/Enter Dangeon" contains a space, which cannot appear in an
	/// identifier, so the property name uses an underscore in its place. The class name joins the
	/// first two segments, which are both "Comics".
	/// </summary>
	public static class Comics_Comics {
		public static string Enter_Dangeon { get { return Strings.Get ("Comics/Comics/Enter Dangeon"); } }
	}
	/// <summary>
	/// Key segments that begin with a digit, such as "01", get a leading underscore because C#
	/// identifiers cannot start with one. So Comics_Comics_01._03 looks up "Comics/Comics_01/03".
	/// The zero padding is kept from the key, so the property is _03 and not _3.
	/// </summary>
	public static class Comics_Comics_01 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_01/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_01/02"); } }
		public static string _03 { get { return Strings.Get ("Comics/Comics_01/03"); } }
		public static string _04 { get { return Strings.Get ("Comics/Comics_01/04"); } }
		public static string _05 { get { return Strings.Get ("Comics/Comics_01/05"); } }
		public static string _06 { get { return Strings.Get ("Comics/Comics_01/06"); } }
		public static string _07 { get { return Strings.Get ("Comics/Comics_01/07"); } }
		public static string _08 { get { return Strings.Get ("Comics/Comics_01/08"); } }
		public static string _09 { get { return Strings.Get ("Comics/Comics_01/09"); } }
		public static string _10 { get { return Strings.Get ("Comics/Comics_01/10"); } }
		public static string _11 { get { return Strings.Get ("Comics/Comics_01/11"); } }
		public static string _12 { get { return Strings.Get ("Comics/Comics_01/12"); } }
		public static string _13 { get { return Strings.Get ("Comics/Comics_01/13"); } }
		/// <summary>
		/// Frames _01 through _14 each read a separate term, so every frame's text is translated on
		/// its own.
		/// </summary>
		public static string _14 { get { return Strings.Get ("Comics/Comics_01/14"); } }
	}
	/// <summary>
	/// A frame with no property in these classes cannot be reached through them. Calling
	/// Strings.Get with the full key string, such as "Comics/Comics_02/03", reaches any other term
	/// with the same defaults.
	/// </summary>
	public static class Comics_Comics_02 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_02/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_02/02"); } }
	}
	public static class Comics_Comics_03 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_03/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_03/02"); } }
		public static string _03 { get { return Strings.Get ("Comics/Comics_03/03"); } }
		public static string _04 { get { return Strings.Get ("Comics/Comics_03/04"); } }
		public static string _05 { get { return Strings.Get ("Comics/Comics_03/05"); } }
		public static string _06 { get { return Strings.Get ("Comics/Comics_03/06"); } }
		public static string _07 { get { return Strings.Get ("Comics/Comics_03/07"); } }
	}
	/// <summary>
	/// Same pattern as the other comic groups: the group segment "Comics_08" keeps its own
	/// underscore, and each frame is a digit-led segment with a leading underscore added.
	/// </summary>
	public static class Comics_Comics_08 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_08/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_08/02"); } }
		public static string _03 { get { return Strings.Get ("Comics/Comics_08/03"); } }
	}
	public static class Comics_Comics_09 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_09/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_09/02"); } }
	}
	public static class Comics_Comics_11 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_11/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_11/02"); } }
		public static string _03 { get { return Strings.Get ("Comics/Comics_11/03"); } }
		public static string _04 { get { return Strings.Get ("Comics/Comics_11/04"); } }
	}
	/// <summary>
	/// The key segment "Comics_12_1" keeps its underscores, so the class name alone does not show
	/// where one segment ends. Comics_Comics_12_1 comes from "Comics" plus "Comics_12_1", not from
	/// a deeper path.
	/// </summary>
	public static class Comics_Comics_12_1 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_12_1/01"); } }
	}
	public static class Comics_Comics_12_2 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_12_2/01"); } }
	}
	/// <summary>
	/// This group has three frames, while the 12_1 and 12_2 groups each have only _01, so code
	/// moving through frames has to pick the class for each group.
	/// </summary>
	public static class Comics_Comics_12_3 {
		public static string _01 { get { return Strings.Get ("Comics/Comics_12_3/01"); } }
		public static string _02 { get { return Strings.Get ("Comics/Comics_12_3/02"); } }
		public static string _03 { get { return Strings.Get ("Comics/Comics_12_3/03"); } }
	}
	/// <summary>
	/// Shared words used across screens. Some names here, such as Gold, XP, Cancel, Yes and No,
	/// also appear in other classes under different keys, so each one can carry its own
	/// translation.
	/// </summary>
	public static class Common {
		public static string Cancel { get { return Strings.Get ("Common/Cancel"); } }
		public static string Diamonds { get { return Strings.Get ("Common/Diamonds"); } }
		public static string Gold { get { return Strings.Get ("Common/Gold"); } }
		public static string Level { get { return Strings.Get ("Common/Level"); } }
		public static string LevelUp { get { return Strings.Get ("Common/LevelUp"); } }
		public static string No { get { return Strings.Get ("Common/No"); } }
		public static string OK { get { return Strings.Get ("Common/OK"); } }
		/// <summary>
		/// The four timer units are separate terms, fetched one at a time. Nothing here formats or
		/// combines a duration, so joining the units is left to the caller.
		/// </summary>
		public static string TimerDays { get { return Strings.Get ("Common/TimerDays"); } }
		public static string TimerHours { get { return Strings.Get ("Common/TimerHours"); } }
		public static string TimerMinutes { get { return Strings.Get ("Common/TimerMinutes"); } }
		public static string TimerSeconds { get { return Strings.Get ("Common/TimerSeconds"); } }
		public static string XP { get { return Strings.Get ("Common/XP"); } }
		public static string Yes { get { return Strings.Get ("Common/Yes"); } }
	}
	/// <summary>
	/// Every Dialogs_ class maps "Dialogs/&lt;Dialog&gt;/&lt;Term&gt;", with the middle segment
	/// naming the dialog. Caption and Text recur across dialogs as separate keys, so each dialog's
	/// caption is translated on its own.
	/// </summary>
	public static class Dialogs_Bank {
		public static string Add { get { return Strings.Get ("Dialogs/Bank/Add"); } }
		public static string Bonus { get { return Strings.Get ("Dialogs/Bank/Bonus"); } }
		public static string Caption { get { return Strings.Get ("Dialogs/Bank/Caption"); } }
		public static string NoAdd { get { return Strings.Get ("Dialogs/Bank/NoAdd"); } }
		public static string Sale { get { return Strings.Get ("Dialogs/Bank/Sale"); } }
	}
	/// <summary>
	/// Text1, Text2 and Text3 are three independent terms. Nothing here joins them, so their order
	/// on screen is decided by whoever reads them.
	/// </summary>
	public static class Dialogs_Buy {
		public static string Buy { get { return Strings.Get ("Dialogs/Buy/Buy"); } }
		public static string Caption { get { return Strings.Get ("Dialogs/Buy/Caption"); } }
		public static string Error { get { return Strings.Get ("Dialogs/Buy/Error"); } }
		public static string Restore { get { return Strings.Get ("Dialogs/Buy/Restore"); } }
		public static string Text1 { get { return Strings.Get ("Dialogs/Buy/Text1"); } }
		public static string Text2 { get { return Strings.Get ("Dialogs/Buy/Text2"); } }
		public static string Text3 { get { return Strings.Get ("Dialogs/Buy/Text3"); } }
		public static string Wait { get { return Strings.Get ("Dialogs/Buy/Wait"); } }
	}
	/// <summary>
	/// Only one term sits under "Dialogs/CodeDialog/". The matching Options entry is a different
	/// key, "Dialogs/Options/Code".
	/// </summary>
	public static class Dialogs_CodeDialog {
		public static string EnterCode { get { return Strings.Get ("Dialogs/CodeDialog/EnterCode"); } }
	}
	/// <summary>
	/// Yes and No here are keys of their own rather than Common.Yes and Common.No, so this dialog's
	/// button wording can differ from the shared one.
	/// </summary>
	public static class Dialogs_ConfirmRepair {
		public static string No { get { return Strings.Get ("Dialogs/ConfirmRepair/No"); } }
		public static string Text { get { return Strings.Get ("Dialogs/ConfirmRepair/Text"); } }
		public static string Yes { get { return Strings.Get ("Dialogs/ConfirmRepair/Yes"); } }
	}
	public static class Dialogs_Developers {
		public static string Text { get { return Strings.Get ("Dialogs/Developers/Text"); } }
	}
	public static class Dialogs_DieDialog {
		public static string Text { get { return Strings.Get ("Dialogs/DieDialog/Text"); } }
	}
	/// <summary>
	/// Reload and Text are read separately. Like every property here they go through the
	/// localization manager, so they need it to return text.
	/// </summary>
	public static class Dialogs_Exception {
		public static string Reload { get { return Strings.Get ("Dialogs/Exception/Reload"); } }
		public static string Text { get { return Strings.Get ("Dialogs/Exception/Text"); } }
	}
	public static class Dialogs_ExitConfirm {
		public static string Text { get { return Strings.Get ("Dialogs/ExitConfirm/Text"); } }
	}
	/// <summary>
	/// Separate from Dialogs_HealConfirm, so confirming one heal and confirming all heals can show
	/// different wording.
	/// </summary>
	public static class Dialogs_HealAllConfirm {
		public static string Text { get { return Strings.Get ("Dialogs/HealAllConfirm/Text"); } }
	}
	/// <summary>
	/// Heal, Text and Wait are three keys under "Dialogs/HealConfirm/", distinct from
	/// Dialogs_Hospital.Heal and Dialogs_Buy.Wait.
	/// </summary>
	public static class Dialogs_HealConfirm {
		public static string Heal { get { return Strings.Get ("Dialogs/HealConfirm/Heal"); } }
		public static string Text { get { return Strings.Get ("Dialogs/HealConfirm/Text"); } }
		public static string Wait { get { return Strings.Get ("Dialogs/HealConfirm/Wait"); } }
	}
	/// <summary>
	/// Go and Caption belong only to this dialog's key path, even where similar wording exists in
	/// other classes.
	/// </summary>
	public static class Dialogs_HealDialog {
		public static string Caption { get { return Strings.Get ("Dialogs/HealDialog/Caption"); } }
		public static string Go { get { return Strings.Get ("Dialogs/HealDialog/Go"); } }
		public static string Text { get { return Strings.Get ("Dialogs/HealDialog/Text"); } }
	}
	/// <summary>
	/// Twenty-four terms, ordered by key string. Attack, CritAttack, Health and the four magic
	/// entries share names with Items_Bonuses members but read "Dialogs/HeroDialog/..." keys, so
	/// the two sets can be translated differently.
	/// </summary>
	public static class Dialogs_HeroDialog {
		public static string AmuletItem { get { return Strings.Get ("Dialogs/HeroDialog/AmuletItem"); } }
		public static string Attack { get { return Strings.Get ("Dialogs/HeroDialog/Attack"); } }
		public static string BagItem { get { return Strings.Get ("Dialogs/HeroDialog/BagItem"); } }
		public static string BeltItem { get { return Strings.Get ("Dialogs/HeroDialog/BeltItem"); } }
		public static string BlockChance { get { return Strings.Get ("Dialogs/HeroDialog/BlockChance"); } }
		public static string BowItem { get { return Strings.Get ("Dialogs/HeroDialog/BowItem"); } }
		public static string ChainArmorItem { get { return Strings.Get ("Dialogs/HeroDialog/ChainArmorItem"); } }
		public static string CritAttack { get { return Strings.Get ("Dialogs/HeroDialog/CritAttack"); } }
		public static string CritChance { get { return Strings.Get ("Dialogs/HeroDialog/CritChance"); } }
		public static string EarthMagic { get { return Strings.Get ("Dialogs/HeroDialog/EarthMagic"); } }
		public static string FastRepairConfirm { get { return Strings.Get ("Dialogs/HeroDialog/FastRepairConfirm"); } }
		public static string FireMagic { get { return Strings.Get ("Dialogs/HeroDialog/FireMagic"); } }
		public static string Health { get { return Strings.Get ("Dialogs/HeroDialog/Health"); } }
		public static string HellmetItem { get { return Strings.Get ("Dialogs/HeroDialog/HellmetItem"); } }
		public static string IceMagic { get { return Strings.Get ("Dialogs/HeroDialog/IceMagic"); } }
		public static string LightningMagic { get { return Strings.Get ("Dialogs/HeroDialog/LightningMagic"); } }
		public static string Maximum { get { return Strings.Get ("Dialogs/HeroDialog/Maximum"); } }
		public static string Power { get { return Strings.Get ("Dialogs/HeroDialog/Power"); } }
		public static string Quests { get { return Strings.Get ("Dialogs/HeroDialog/Quests"); } }
		public static string RageAttack { get { return Strings.Get ("Dialogs/HeroDialog/RageAttack"); } }
		/// <summary>
		/// Ring1Item and Ring2Item are two terms, while the item name table has a single
		/// Items_Items_Ring.Name. The two ring labels come from here, not from the item name.
		/// </summary>
		public static string Ring1Item { get { return Strings.Get ("Dialogs/HeroDialog/Ring1Item"); } }
		public static string Ring2Item { get { return Strings.Get ("Dialogs/HeroDialog/Ring2Item"); } }
		public static string ShieldItem { get { return Strings.Get ("Dialogs/HeroDialog/ShieldItem"); } }
		public static string SwordItem { get { return Strings.Get ("Dialogs/HeroDialog/SwordItem"); } }
	}
	public static class Dialogs_Hospital {
		public static string Caption { get { return Strings.Get ("Dialogs/Hospital/Caption"); } }
		public static string Heal { get { return Strings.Get ("Dialogs/Hospital/Heal"); } }
		public static string HealAll { get { return Strings.Get ("Dialogs/Hospital/HealAll"); } }
	}
	/// <summary>
	/// Action and status labels under "Dialogs/Item/". Sell and Buy here are separate keys from
	/// Dialogs_Buy.Buy.
	/// </summary>
	public static class Dialogs_Item {
		public static string Buy { get { return Strings.Get ("Dialogs/Item/Buy"); } }
		public static string Dress { get { return Strings.Get ("Dialogs/Item/Dress"); } }
		public static string DressedUp { get { return Strings.Get ("Dialogs/Item/DressedUp"); } }
		public static string Drop { get { return Strings.Get ("Dialogs/Item/Drop"); } }
		public static string NeedLevel { get { return Strings.Get ("Dialogs/Item/NeedLevel"); } }
		public static string NoInventory { get { return Strings.Get ("Dialogs/Item/NoInventory"); } }
		public static string NoMoney { get { return Strings.Get ("Dialogs/Item/NoMoney"); } }
		public static string NoMoneyToRepair { get { return Strings.Get ("Dialogs/Item/NoMoneyToRepair"); } }
		public static string OnBelt { get { return Strings.Get ("Dialogs/Item/OnBelt"); } }
		public static string Repair { get { return Strings.Get ("Dialogs/Item/Repair"); } }
		/// <summary>
		/// Repair, RepairFast and RepairTurns are three independent terms. Related confirmation
		/// text sits under other keys, "Dialogs/HeroDialog/FastRepairConfirm" and
		/// "Dialogs/ConfirmRepair/Text".
		/// </summary>
		public static string RepairFast { get { return Strings.Get ("Dialogs/Item/RepairFast"); } }
		public static string RepairTurns { get { return Strings.Get ("Dialogs/Item/RepairTurns"); } }
		public static string Sell { get { return Strings.Get ("Dialogs/Item/Sell"); } }
		public static string Strength { get { return Strings.Get ("Dialogs/Item/Strength"); } }
		public static string ToBag { get { return Strings.Get ("Dialogs/Item/ToBag"); } }
		public static string Undress { get { return Strings.Get ("Dialogs/Item/Undress"); } }
		public static string Use { get { return Strings.Get ("Dialogs/Item/Use"); } }
	}
	/// <summary>
	/// Since every read asks the manager again, reading Caption and Play after the language changes
	/// returns them in the new language, while a label set only once keeps its old text.
	/// </summary>
	public static class Dialogs_Language {
		public static string Caption { get { return Strings.Get ("Dialogs/Language/Caption"); } }
		public static string Play { get { return Strings.Get ("Dialogs/Language/Play"); } }
	}
	public static class Dialogs_LevelUp {
		public static string Apply { get { return Strings.Get ("Dialogs/LevelUp/Apply"); } }
		public static string Caption { get { return Strings.Get ("Dialogs/LevelUp/Caption"); } }
		public static string Description { get { return Strings.Get ("Dialogs/LevelUp/Description"); } }
	}
	/// <summary>
	/// ClickToContinue and TapToContinue are two separate terms. Nothing here chooses between them,
	/// so the caller picks which one to show.
	/// </summary>
	public static class Dialogs_Loading {
		public static string ClickToContinue { get { return Strings.Get ("Dialogs/Loading/ClickToContinue"); } }
		public static string EnterDangeon { get { return Strings.Get ("Dialogs/Loading/EnterDangeon"); } }
		public static string EnterForest { get { return Strings.Get ("Dialogs/Loading/EnterForest"); } }
		public static string EnterVillage { get { return Strings.Get ("Dialogs/Loading/EnterVillage"); } }
		public static string TapToContinue { get { return Strings.Get ("Dialogs/Loading/TapToContinue"); } }
	}
	/// <summary>
	/// Ten option labels, each read live. Language here is a different key from
	/// Dialogs_Language.Caption.
	/// </summary>
	public static class Dialogs_Options {
		public static string AnimationSpeed { get { return Strings.Get ("Dialogs/Options/AnimationSpeed"); } }
		public static string Caption { get { return Strings.Get ("Dialogs/Options/Caption"); } }
		public static string Code { get { return Strings.Get ("Dialogs/Options/Code"); } }
		public static string FullScreen { get { return Strings.Get ("Dialogs/Options/FullScreen"); } }
		public static string Language { get { return Strings.Get ("Dialogs/Options/Language"); } }
		public static string Music { get { return Strings.Get ("Dialogs/Options/Music"); } }
		public static string ShowTutorials { get { return Strings.Get ("Dialogs/Options/ShowTutorials"); } }
		public static string Sound { get { return Strings.Get ("Dialogs/Options/Sound"); } }
		public static string Support { get { return Strings.Get ("Dialogs/Options/Support"); } }
		public static string Version { get { return Strings.Get ("Dialogs/Options/Version"); } }
	}
	/// <summary>
	/// Eighteen result-screen terms. Gold, Health, XP and Quests share names with members of other
	/// classes but read "Dialogs/Progress/..." keys.
	/// </summary>
	public static class Dialogs_Progress {
		public static string AddHealth { get { return Strings.Get ("Dialogs/Progress/AddHealth"); } }
		public static string Barrels { get { return Strings.Get ("Dialogs/Progress/Barrels"); } }
		public static string Bottles { get { return Strings.Get ("Dialogs/Progress/Bottles"); } }
		public static string Continue { get { return Strings.Get ("Dialogs/Progress/Continue"); } }
		public static string Die { get { return Strings.Get ("Dialogs/Progress/Die"); } }
		public static string DieTry { get { return Strings.Get ("Dialogs/Progress/DieTry"); } }
		/// <summary>
		/// Same property name as Common.Gold but a different key, "Dialogs/Progress/Gold", so the
		/// two can carry different translations. Choose by key, not by name.
		/// </summary>
		public static string Gold { get { return Strings.Get ("Dialogs/Progress/Gold"); } }
		public static string Health { get { return Strings.Get ("Dialogs/Progress/Health"); } }
		public static string Kills { get { return Strings.Get ("Dialogs/Progress/Kills"); } }
		public static string LevelComplate { get { return Strings.Get ("Dialogs/Progress/LevelComplate"); } }
		public static string NextLevel { get { return Strings.Get ("Dialogs/Progress/NextLevel"); } }
		public static string Quests { get { return Strings.Get ("Dialogs/Progress/Quests"); } }
		public static string Retry { get { return Strings.Get ("Dialogs/Progress/Retry"); } }
		public static string Rooms { get { return Strings.Get ("Dialogs/Progress/Rooms"); } }
		public static string Scrolls { get { return Strings.Get ("Dialogs/Progress/Scrolls"); } }
		public static string Time { get { return Strings.Get ("Dialogs/Progress/Time"); } }
		public static string Village { get { return Strings.Get ("Dialogs/Progress/Village"); } }
		public static string XP { get { return Strings.Get ("Dialogs/Progress/XP"); } }
	}
	/// <summary>
	/// Four quest button labels, kept apart from Common.Cancel so the quest dialog's Cancel can be
	/// worded differently.
	/// </summary>
	public static class Dialogs_Quest {
		public static string CancelButton { get { return Strings.Get ("Dialogs/Quest/CancelButton"); } }
		public static string EndButton { get { return Strings.Get ("Dialogs/Quest/EndButton"); } }
		public static string GetButton { get { return Strings.Get ("Dialogs/Quest/GetButton"); } }
		public static string NextButton { get { return Strings.Get ("Dialogs/Quest/NextButton"); } }
	}
	public static class Dialogs_QuestJournal {
		public static string Caption { get { return Strings.Get ("Dialogs/QuestJournal/Caption"); } }
		public static string NoQuests { get { return Strings.Get ("Dialogs/QuestJournal/NoQuests"); } }
	}
	/// <summary>
	/// Three shop labels under "Dialogs/Shop/", distinct from the Dialogs_Bank and Dialogs_Buy
	/// terms.
	/// </summary>
	public static class Dialogs_Shop {
		public static string BuyGoldForDiamonds { get { return Strings.Get ("Dialogs/Shop/BuyGoldForDiamonds"); } }
		public static string GetDiamonds { get { return Strings.Get ("Dialogs/Shop/GetDiamonds"); } }
		public static string ToShop { get { return Strings.Get ("Dialogs/Shop/ToShop"); } }
	}
	public static class Dialogs_TimeDialog {
		public static string Text { get { return Strings.Get ("Dialogs/TimeDialog/Text"); } }
	}
	/// <summary>
	/// Cancel, Text and TurnOff read "Dialogs/TutorialCancelDialog/..." keys. Cancel here does not
	/// share a translation with Common.Cancel.
	/// </summary>
	public static class Dialogs_TutorialCancelDialog {
		public static string Cancel { get { return Strings.Get ("Dialogs/TutorialCancelDialog/Cancel"); } }
		public static string Text { get { return Strings.Get ("Dialogs/TutorialCancelDialog/Text"); } }
		public static string TurnOff { get { return Strings.Get ("Dialogs/TutorialCancelDialog/TurnOff"); } }
	}
	public static class Dialogs_WeaponProblem {
		public static string Text { get { return Strings.Get ("Dialogs/WeaponProblem/Text"); } }
	}
	/// <summary>
	/// Short message texts under "FlowMessages/". XP here is a third key with that name, after
	/// Common.XP and Dialogs_Progress.XP.
	/// </summary>
	public static class FlowMessages {
		public static string Amulet { get { return Strings.Get ("FlowMessages/Amulet"); } }
		public static string CanNotDrop { get { return Strings.Get ("FlowMessages/CanNotDrop"); } }
		public static string CanNotTake { get { return Strings.Get ("FlowMessages/CanNotTake"); } }
		public static string Coins { get { return Strings.Get ("FlowMessages/Coins"); } }
		public static string Drink { get { return Strings.Get ("FlowMessages/Drink"); } }
		public static string Drop { get { return Strings.Get ("FlowMessages/Drop"); } }
		public static string Take { get { return Strings.Get ("FlowMessages/Take"); } }
		/// <summary>
		/// Turns is a term of its own, separate from Items_Bonuses.TurnsBase and
		/// Dialogs_Item.RepairTurns.
		/// </summary>
		public static string Turns { get { return Strings.Get ("FlowMessages/Turns"); } }
		public static string XP { get { return Strings.Get ("FlowMessages/XP"); } }
	}
	/// <summary>
	/// Twenty-seven hint terms, "Hints/1" to "Hints/27", each with an underscore added because the
	/// key starts with a digit. _10 to _19 sit between _1 and _2 because the members follow the
	/// string order of their keys, not numeric order.
	/// </summary>
	public static class Hints {
		/// <summary>
		/// There is no indexer, so code that picks a hint by number must either map the number to
		/// one of these properties or build "Hints/" plus the number and call Strings.Get itself.
		/// </summary>
		public static string _1 { get { return Strings.Get ("Hints/1"); } }
		public static string _10 { get { return Strings.Get ("Hints/10"); } }
		public static string _11 { get { return Strings.Get ("Hints/11"); } }
		public static string _12 { get { return Strings.Get ("Hints/12"); } }
		public static string _13 { get { return Strings.Get ("Hints/13"); } }
		public static string _14 { get { return Strings.Get ("Hints/14"); } }
		public static string _15 { get { return Strings.Get ("Hints/15"); } }
		public static string _16 { get { return Strings.Get ("Hints/16"); } }
		public static string _17 { get { return Strings.Get ("Hints/17"); } }
		public static string _18 { get { return Strings.Get ("Hints/18"); } }
		public static string _19 { get { return Strings.Get ("Hints/19"); } }
		public static string _2 { get { return Strings.Get ("Hints/2"); } }
		public static string _20 { get { return Strings.Get ("Hints/20"); } }
		public static string _21 { get { return Strings.Get ("Hints/21"); } }
		public static string _22 { get { return Strings.Get ("Hints/22"); } }
		public static string _23 { get { return Strings.Get ("Hints/23"); } }
		public static string _24 { get { return Strings.Get ("Hints/24"); } }
		public static string _25 { get { return Strings.Get ("Hints/25"); } }
		public static string _26 { get { return Strings.Get ("Hints/26"); } }
		public static string _27 { get { return Strings.Get ("Hints/27"); } }
		public static string _3 { get { return Strings.Get ("Hints/3"); } }
		public static string _4 { get { return Strings.Get ("Hints/4"); } }
		public static string _5 { get { return Strings.Get ("Hints/5"); } }
		public static string _6 { get { return Strings.Get ("Hints/6"); } }
		public static string _7 { get { return Strings.Get ("Hints/7"); } }
		public static string _8 { get { return Strings.Get ("Hints/8"); } }
		public static string _9 { get { return Strings.Get ("Hints/9"); } }
	}
	/// <summary>
	/// Only two terms sit directly under "Items/". Bonuses, item names, rarities and scrolls each
	/// live in their own classes further down.
	/// </summary>
	public static class Items {
		public static string Bottle { get { return Strings.Get ("Items/Bottle"); } }
		public static string Scroll { get { return Strings.Get ("Items/Scroll"); } }
	}
	/// <summary>
	/// Bonus labels under "Items/Bonuses/". Attack, CritAttack, Health and the magic entries share
	/// names with Dialogs_HeroDialog members but resolve to different keys.
	/// </summary>
	public static class Items_Bonuses {
		public static string Attack { get { return Strings.Get ("Items/Bonuses/Attack"); } }
		public static string Block { get { return Strings.Get ("Items/Bonuses/Block"); } }
		public static string Crit { get { return Strings.Get ("Items/Bonuses/Crit"); } }
		public static string CritAttack { get { return Strings.Get ("Items/Bonuses/CritAttack"); } }
		public static string EarthMagic { get { return Strings.Get ("Items/Bonuses/EarthMagic"); } }
		public static string FireMagic { get { return Strings.Get ("Items/Bonuses/FireMagic"); } }
		public static string Health { get { return Strings.Get ("Items/Bonuses/Health"); } }
		public static string IceMagic { get { return Strings.Get ("Items/Bonuses/IceMagic"); } }
		public static string LightningMagic { get { return Strings.Get ("Items/Bonuses/LightningMagic"); } }
		public static string Slot { get { return Strings.Get ("Items/Bonuses/Slot"); } }
		public static string TurnsBase { get { return Strings.Get ("Items/Bonuses/TurnsBase"); } }
	}
	/// <summary>
	/// Each Items_Items_ class holds only Name, read from "Items/Items/&lt;Type&gt;/Name". The
	/// extra "/Name" segment is why the type name ends up in the class name rather than in the
	/// property.
	/// </summary>
	public static class Items_Items_Amulet {
		public static string Name { get { return Strings.Get ("Items/Items/Amulet/Name"); } }
	}
	public static class Items_Items_Bag {
		public static string Name { get { return Strings.Get ("Items/Items/Bag/Name"); } }
	}
	public static class Items_Items_Belt {
		public static string Name { get { return Strings.Get ("Items/Items/Belt/Name"); } }
	}
	public static class Items_Items_Bow {
		public static string Name { get { return Strings.Get ("Items/Items/Bow/Name"); } }
	}
	public static class Items_Items_ChainArmor {
		public static string Name { get { return Strings.Get ("Items/Items/ChainArmor/Name"); } }
	}
	/// <summary>
	/// The key segment here is "Helmet", while the hero dialog's slot label uses its own key
	/// "Dialogs/HeroDialog/HellmetItem". Each one resolves only through its own literal.
	/// </summary>
	public static class Items_Items_Helmet {
		public static string Name { get { return Strings.Get ("Items/Items/Helmet/Name"); } }
	}
	/// <summary>
	/// Key follows the same "Items/Items/&lt;Type&gt;/Name" pattern as the other item name classes.
	/// </summary>
	public static class Items_Items_Key {
		public static string Name { get { return Strings.Get ("Items/Items/Key/Name"); } }
	}
	public static class Items_Items_Ring {
		public static string Name { get { return Strings.Get ("Items/Items/Ring/Name"); } }
	}
	public static class Items_Items_Shield {
		public static string Name { get { return Strings.Get ("Items/Items/Shield/Name"); } }
	}
	public static class Items_Items_Sword {
		public static string Name { get { return Strings.Get ("Items/Items/Sword/Name"); } }
	}
	/// <summary>
	/// Rarity1 to Rarity5 are separate properties with no indexer. Code that picks a rarity by
	/// number has to map it to a property or build the key string and call Strings.Get.
	/// </summary>
	public static class Items_Rarities {
		public static string Rarity1 { get { return Strings.Get ("Items/Rarities/Rarity1"); } }
		public static string Rarity2 { get { return Strings.Get ("Items/Rarities/Rarity2"); } }
		public static string Rarity3 { get { return Strings.Get ("Items/Rarities/Rarity3"); } }
		public static string Rarity4 { get { return Strings.Get ("Items/Rarities/Rarity4"); } }
		public static string Rarity5 { get { return Strings.Get ("Items/Rarities/Rarity5"); } }
	}
	/// <summary>
	/// Each scroll class reads Description, Name and Use from "Items/Scrolls/&lt;Scroll&gt;/...".
	/// The scroll name sits in the class name, so the three properties keep the same names in every
	/// scroll class.
	/// </summary>
	public static class Items_Scrolls_BloodLust {
		public static string Description { get { return Strings.Get ("Items/Scrolls/BloodLust/Description"); } }
		public static string Name { get { return Strings.Get ("Items/Scrolls/BloodLust/Name"); } }
		public static string Use { get { return Strings.Get ("Items/Scrolls/BloodLust/Use"); } }
	}
	public static class Items_Scrolls_FireArrow {
		public static string Description { get { return Strings.Get ("Items/Scrolls/FireArrow/Description"); } }
		public static string Name { get { return Strings.Get ("Items/Scrolls/FireArrow/Name"); } }
		public static string Use { get { return Strings.Get ("Items/Scrolls/FireArrow/Use"); } }
	}
	/// <summary>
	/// Same three terms as the other scrolls, under "Items/Scrolls/FireStorm/".
	/// </summary>
	public static class Items_Scrolls_FireStorm {
		public static string Description { get { return Strings.Get ("Items/Scrolls/FireStorm/Description"); } }
		public static string Name { get { return Strings.Get ("Items/Scrolls/FireStorm/Name"); } }
		public static string Use { get { return Strings.Get ("Items/Scrolls/FireStorm/Use"); } }
	}
	/// <summary>
	/// The Healing scroll's terms are separate from the Dialogs_Heal* and Dialogs_Hospital entries,
	/// so scroll text and hospital text are translated independently.
	/// </summary>
	public static class Items_Scrolls_Healing {
		public static string Description { get { return Strings.Get ("Items/Scrolls/Healing/Description"); } }
		public static string Name { get { return Strings.Get ("Items/Scrolls/Healing/Name"); } }
		public static string Use { get { return Strings.Get ("Items/Scrolls/Healing/Use"); } }
	}
	public static partial class Items_Scrolls_IceArrow {
		/// <summary>
		/// Uses the same "Items/Scrolls/&lt;Scroll&gt;/Description" key pattern as the other
		/// scrolls' Description, here for IceArrow.
		/// </summary>
		public static string Description { get { return Strings.Get ("Items/Scrolls/IceArrow/Description"); } }
	}
}

/*
 * Runs Start.Main on scripted input (frames, clicks, keys, drags, typed text and show commands)
 * and checks the lines it prints, from the first start through the village, dungeon, quests,
 * tutorial and cheats. Each test gets a fresh persistentDataPath, so saves carry over between the
 * Play calls of one test only. Many tests play a new game, rewrite the save through EditSave or
 * EditDangeon to set up a situation, then play again from that save. The assembly attribute runs
 * the tests one at a time because Console.Out, Application.persistentDataPath and Game's static
 * model are shared by all of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    /// <summary>Each test plays on a machine of its own: saves and the window mode go to a new folder.</summary>
    public StartTests()
    {
        // xUnit builds a new instance for each test method, so this runs before every test.
        NewMachine();
    }

    static void NewMachine()
    {
        // The Guid keeps the folders of different tests and retries apart; tests also call
        // NewMachine themselves to start again from no save.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid());
    }

    /// <summary>Runs the start with an input script; what it printed, less the sounds, and less the platform stand-ins' lines unless asked for.</summary>
    static string Play(string script, string scene = "0", bool services = false)
    {
        // Path.Combine with one argument returns it unchanged. The script file therefore sits
        // beside the data folder, named after it, and each Play overwrites it.
        string file = Path.Combine(Application.persistentDataPath + ".txt");
        File.WriteAllText(file, script);
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // Main gets the script path and the scene to start in. Any exit code but 0 fails the test,
        // and the finally puts the console back even then, so later output still reaches the
        // runner.
        try { Assert.Equal(0, Start.Main(new[] { file, scene })); }
        finally { Console.SetOut(console); }
        // Splitting and joining again keeps a trailing newline: "A\nB\n" gives "A", "B" and "" and
        // joins back to "A\nB\n", which the EndsWith checks rely on.
        var lines = output.ToString().Split('\n');
        // Sound lines are always dropped; lines of the three platform services stay only when
        // services is true.
        return string.Join("\n", lines.Where(l => !l.StartsWith("Sound ") && (services || !new[] { "Steam: ", "DevToDev: ", "Fyber: " }.Any(l.StartsWith))));
    }

    /// <summary>
    /// Picks Russian, then the third difficulty checkbox, which gives Game.Model.Complexity 3.
    /// Tests switch the language by replacing the russian path in this text.
    /// </summary>
    const string NewGame = "frames 700\nclick Comics/Canvas/language/russian\nclick Comics/Canvas/language/play\nframes 30\n"
        + "click Comics/Canvas/complexity/checkBox3\nclick Comics/Canvas/complexity/apply\nframes 30\nkey Mouse0\nframes 460\n";

    [Fact]
    public void ANewGameAsksLanguageAndDifficultyShowsTheComicsAndIsSavedOnQuitToBeContinued()
    {
        // As on a new checkout, no game scene has run in this process yet.
        typeof(Game).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        // On a new folder the start shows scene 3 and stops at the language dialog; EndsWith
        // proves nothing more is printed within those frames.
        Assert.EndsWith("Scene 3\nDialog language opened\n", Play("frames 700"));
        // The second start on the same folder shows scene 3 again, so the first run left no game
        // to continue.
        string output = Play(NewGame);
        Assert.Contains("Scene 3\nDialog language opened\nDialog complexity opened\nDialog language closed\nDialog complexity closed\nScene 1\nScene 2\n", output);
        // Game.Model still holds the last run's model after Main returns, so the choices are read
        // from it directly.
        Assert.Equal(3, Game.Model.Complexity);
        Assert.Equal("Russian", Game.Model.Language);
        // Substring throws if the dungeon line is missing. The output from that line on is kept to
        // compare with the next start.
        var rooms = output.Substring(output.IndexOf("Dangeon Forest level 1, "));
        // At least one room must report one or more walls.
        Assert.Matches("Room .*, [1-9][0-9]* walls", rooms);

        // A third start with no input continues the saved game.
        output = Play("frames 700");
        Assert.Contains("Scene 1\nScene 2\n", output);
        Assert.DoesNotContain("Scene 3", output);
        // The loaded game prints the same dungeon text that the new game printed at its end, so
        // the saved dungeon comes back unchanged.
        Assert.EndsWith(rooms, output);
        Assert.False(Game.IsNewGame);
    }

    [Fact]
    public void ThePauseMenuLeadsToCreditsOptionsRestartAndExitAndTheOptionsAreKept()
    {
        // English this time, so the languageButton click below switches the language to Russian,
        // as the second start shows.
        string output = Play(NewGame.Replace("language/russian", "language/english") + "click GUI/leftTop_heroes1/heroButton\nframes 30\nkey Escape\nframes 30\nkey Mouse0\nframes 30\n"
            + "key Escape\nframes 20\nclick GUI/menu/resume\nframes 20\nkey Escape\nframes 20\nclick GUI/menu/developers\nframes 20\nkey Escape\nframes 20\n"
            + "key Escape\nframes 20\nclick GUI/menu/options\nframes 20\nslide GUI/options/soundSlider 0.25\nslide GUI/options/musicSlider 0.5\n"
            + "click GUI/options/languageButton\nclick GUI/options/fullScreen\nclick GUI/options/closeButton\nframes 20\n"
            + "key Escape\nframes 20\nclick GUI/menu/restart\nframes 20\nclick GUI/dynamicDialogs/ConfirmDialogTemplate(Clone)/no\nframes 20\n"
            + "click GUI/menu/exit\nframes 20\nclick GUI/dynamicDialogs/ConfirmDialogTemplate(Clone)/yes\nframes 20\nframes 100\n");
        // Opening developers or options from the menu opens the new dialog before the menu closes.
        // The first confirm, for restart, is answered no and the second, for exit, yes.
        Assert.Contains("Dialog menu opened\nDialog menu closed\nDialog menu opened\nDialog developers opened\nDialog menu closed\nDialog developers closed\n"
            + "Dialog menu opened\nDialog options opened\nDialog menu closed\nDialog options closed\nDialog menu opened\n"
            + "Dialog ConfirmDialogTemplate(Clone) opened\nDialog ConfirmDialogTemplate(Clone) closed\nDialog ConfirmDialogTemplate(Clone) opened\nThe game quits\n", output);

        // A new start on the same folder reopens the options to read back what the first run set.
        output = Play("frames 700\nkey Escape\nframes 20\nclick GUI/menu/options\nframes 20\nshow GUI/options/soundSlider\nshow GUI/options/musicSlider\n"
            + "show GUI/options/fullScreen\nshow GUI/options/languageButton/Text\n");
        // Both slider values, the full-screen check and the language survive the restart.
        Assert.Contains("soundSlider: value 0.25\nmusicSlider: value 0.5\nfullScreen: checked\nText: text \"Russian\"\n", output);
    }

    /// <summary>The tutorial's first steps: the hero button, then a click on the field.</summary>
    const string Tutorial = "click GUI/leftTop_heroes1/heroButton\nframes 30\nkey Escape\nframes 30\nkey Mouse0\nframes 30\n";

    /// <summary>Types the codes into the code dialog of the pause menu's options.</summary>
    static string Codes(params string[] codes)
    {
        // Each code makes its own trip through the code dialog, in the order given, and the
        // options are closed once after the last.
        return "key Escape\nframes 20\nclick GUI/menu/options\nframes 20\n"
            + string.Concat(codes.Select(c => "click GUI/options/codeButton\nframes 20\ntype GUI/code/inputText " + c + "\nclick GUI/code/okButton\nframes 20\n"))
            + "click GUI/options/closeButton\nframes 20\n";
    }

    /// <summary>A new game whose hero gets the scrolls by code and reads the last, to the village; then a click on the loading screen.</summary>
    static readonly string ToVillage = NewGame + Tutorial + Codes("rascroll") + "key 8\nframes 500\nkey Mouse0\nframes 100\n";

    /// <summary>A click on the village object at that screen point.</summary>
    static string At(int x, int y = 384)
    {
        return "pointer " + x + " " + y + "\nkey Mouse0\nframes 60\n";
    }

    /// <summary>
    /// Screen x positions of village objects for At; all are clicked at the default y except
    /// Archer, which the tests click at 154.
    /// </summary>
    const int DarkForest = 128, Shop = 435, Forge = 589, Archer = 358;
    /// <summary>
    /// Closes the hero dialog, which the shop and the forge also open.
    /// </summary>
    const string Close = "click GUI/heroDialog/closeButton\nframes 30\n";

    /// <summary>Changes the last save between two starts: the game that Game.Load gives is saved again.</summary>
    static void EditSave(Action<GameModel> edit)
    {
        Game.Load();
        edit(Game.Model);
        Game.Model.OnSerialize(false);
        // File.Create overwrites the save that Game.Load read, so EditSave needs a game saved by
        // an earlier Play on the same folder; the next start then loads the edited model.
        using (var file = File.Create(Application.persistentDataPath + "/last.bin"))
            BaseModel.BinaryFormatter.Serialize(file, Game.Model);
    }

    [Fact]
    public void TheVillageBuildingsOpenWhenUnlockedAndTheForestLeadsBackThroughThePortal()
    {
        // The first shop click comes before raunlock and must fail. After it the shop and the
        // forge open the hero dialog, the archer click is refused while the portal is open, and
        // the forest is entered last.
        string output = Play(ToVillage + At(Shop) + Codes("raunlock") + At(Shop) + "show GUI/heroDialog/shopSlotsTopPanel/shop0\n" + Close
            + At(Forge) + "show GUI/heroDialog/shopSlotsTopPanel/shop0\n" + Close + At(Archer, 154) + At(DarkForest) + "frames 500\nkey Mouse0\nframes 100\n");
        // The message may end in 1, 2 or 3.
        Assert.Matches("Message \"Building Is Locked[123]\"\n", output);
        // The shop's first slot sells a Sword, while the forge's first slot is empty.
        Assert.Matches("Dialog heroDialog opened\nshop0: item Sword Rarity1 [0-9]+/[0-9]+\nDialog heroDialog closed\nDialog heroDialog opened\nshop0: item -\nDialog heroDialog closed\n"
            + "Message \"Can Not Change Hero Portal Open\"\n", output);
        Assert.Contains("Dangeon Forest level 1", output);
    }

    /// <summary>
    /// Prefixes of the hero dialog's shop slots and worn slots, to which a slot name and /item are
    /// added.
    /// </summary>
    const string Stock = "GUI/heroDialog/shopSlotsTopPanel/", Worn = "GUI/heroDialog/heroSlotsPanel/";

    [Fact]
    public void TheShopSellsForGoldComparesWithTheWornItemBuysBackAndRefusesWhenTheMoneyIsShort()
    {
        // Buys shop2 onto the worn helmet, compares shop0's sword with the worn one, and sells the
        // worn sword by dragging it onto the shop. Then, after ranomoney, it tries to buy shop3
        // onto the shield.
        string output = Play(ToVillage + Codes("raunlock", "ramoney") + At(Shop) + "show " + Stock + "shop2/priceImage/text\ndrag " + Stock + "shop2/item " + Worn + "Helmet/item\n"
            + "click GUI/itemDialog/left/acceptButton\nframes 30\nhero\nclick " + Stock + "shop0/item\nframes 20\nshow GUI/itemDialog/left/captionText\nshow GUI/itemDialog/right/captionText\n"
            + "click GUI/itemDialog/right/cancelButton\nframes 20\ndrag " + Worn + "Sword/item GUI/heroDialog/shopContent\nframes 20\nclick GUI/itemDialog/left/dropButton\nframes 30\nhero\n"
            + Close + Codes("ranomoney") + At(Shop) + "drag " + Stock + "shop3/item " + Worn + "Shield/item\nframes 20\nclick GUI/itemDialog/left/acceptButton\nframes 30\nhero\n");
        // The first "text: text" line is the shop2 price, shown before any other show command.
        var price = int.Parse(System.Text.RegularExpressions.Regex.Match(output, "text: text \"([0-9]+)\"").Groups[1].Value);
        // Each hero command gives one pair of gold and worn list: after the buy, after the sale
        // and after the refused buy.
        var golds = System.Text.RegularExpressions.Regex.Matches(output, "gold ([0-9]+), .*worn \\[(.*)\\], bag").Select(m => (int.Parse(m.Groups[1].Value), m.Groups[2].Value)).ToList();
        // ramoney leaves 10000 gold, so with a price of 120 the first hero line must show 9880.
        Assert.Equal(10000 - price, golds[0].Item1);
        // The bought helmet joins the worn list after Sword and Belt.
        Assert.Matches("^Sword .*, Belt Rarity5, Helmet Rarity1 ", golds[0].Item2);
        // Both sides of the compare dialog show the sword.
        Assert.Contains("captionText: text \"Sword +1\"\ncaptionText: text \"Sword +1\"\n", output);
        // Selling raises the gold, and the next check shows that the sword has left the worn list.
        Assert.True(golds[1].Item1 > golds[0].Item1);
        Assert.StartsWith("Belt Rarity5, Helmet", golds[1].Item2);
        Assert.Contains("Message \"No Money Shield +1\"", output);
        // ranomoney drops the gold to 0, and the refused buy leaves the worn list as it was.
        Assert.Equal((0, golds[1].Item2), golds[2]);

        // Looking at a stocked sword while the bag is full leaves the scroll in the bag.
        EditSave(model =>
        {
            // A worn Bag gives the eight bag slots that the inventory test prints; seven bows and
            // one scroll fill all of them.
            model.CurrentHero.HeroItems.Add(new ItemModel(Game.Settings.Items.Bag, Game.Settings.Rarities[0], null));
            model.CurrentHero.HeroItems.Add(new ItemModel(Game.Settings.Items.Sword, Game.Settings.Rarities[0], null));
            model.CurrentHero.BagItems.AddRange(Enumerable.Range(0, 7).Select(i => new ItemModel(Game.Settings.Items.Bow, Game.Settings.Rarities[0], null)));
            model.CurrentHero.BagItems.Add(new ItemModel(Game.Settings.Scrolls.FireArrow, null, null));
        });
        // A new start from the edited save, then a click on the stocked sword.
        output = Play("frames 700\n" + Codes("ramoney") + At(Shop) + "click " + Stock + "shop0/item\nframes 20\nhero\n");
        // The bag keeps its seven bows and the scroll, and the belt ends on Teleport followed by
        // an empty slot.
        Assert.Matches("bag \\[(Bow [^,]*, ){7}FireArrow\\], belt \\[[^\\]]*Teleport, -\\]", output);
    }

    [Fact]
    public void TheWorkshopRepairsAWornItemInFourSecondsOrAtOnceOnCloseAndAHeroIsChosenInTheVillage()
    {
        // Buys a helmet first, so the hero wears a second item to repair beside the sword.
        Play(ToVillage + Codes("raunlock", "ramoney") + At(Shop) + "drag " + Stock + "shop2/item " + Worn + "Helmet/item\nclick GUI/itemDialog/left/acceptButton\nframes 30\n" + Close);
        EditSave(model =>
        {
            // Every worn item that has strength drops to 1, so the repairs can be seen.
            foreach (var item in model.CurrentHero.HeroItems.Where(i => i.HasStrength))
                item.Strength = 1;
            // With every portal closed, the archer click later changes the hero; an open portal
            // gives the refusal checked in the village test instead.
            foreach (var building in model.Village.Buildings)
                building.Dangeon.IsTeleportOpen = false;
        });
        // The helmet goes into the workshop, and the hero is printed after 60 frames and after 200
        // more. Then the sword goes into the repair slot, and the dialog is closed after only 5
        // frames.
        string output = Play("frames 700\n" + At(Forge) + "drag " + Worn + "Helmet/item GUI/heroDialog/workshopContent\nframes 20\nclick GUI/itemDialog/left/acceptButton\n"
            + "frames 60\nhero\nframes 200\nhero\ndrag " + Worn + "Sword/item GUI/heroDialog/repairItem/item\nframes 20\nclick GUI/itemDialog/left/acceptButton\nframes 5\n" + Close + "hero\n"
            + At(Archer, 154) + "hero\n");
        var heroes = output.Split('\n').Where(l => l.StartsWith("Hero ")).ToList();
        // After 60 frames the helmet is off the worn list, and the sword still has strength 1.
        Assert.Matches("^Hero Warrior .*worn \\[Sword Rarity1 1/[0-9]+, Belt Rarity5\\]", heroes[0]);
        // The backreference requires the helmet's strength to equal its maximum once the repair is
        // done.
        Assert.Matches("worn \\[Sword Rarity1 1/[0-9]+, Belt Rarity5, Helmet Rarity1 ([0-9]+)/\\1\\]", heroes[1]);
        // Closing the dialog completes the sword's repair at once, and the sword is worn again at
        // the end of the list.
        Assert.Matches("worn \\[Belt Rarity5, Helmet Rarity1 ([0-9]+)/\\1, Sword Rarity1 ([0-9]+)/\\2\\]", heroes[2]);
        // The archer click makes the Archer the current hero.
        Assert.StartsWith("Hero Archer level 1", heroes[3]);
    }

    [Fact]
    public void EnoughExperienceOffersTwoImprovementsAndApplyAddsTheChosenOneAndALevel()
    {
        // The first apply comes before any choice; the second comes after checkBox2 is clicked.
        string output = Play(ToVillage + "hero\n" + Codes("ralevelup") + "frames 60\nclick GUI/levelUpDialog/applyButton\nframes 20\nshow GUI/levelUpDialog\n"
            + "click GUI/levelUpDialog/checkBox2\nshow GUI/levelUpDialog/checkBox1\nshow GUI/levelUpDialog/checkBox2\nclick GUI/levelUpDialog/applyButton\nframes 60\nhero\n");
        Assert.Contains("Hero Warrior level 1, XP 0/100,", output);
        // +100 XP on 0/100 reaches the threshold and opens the dialog. The first apply leaves it
        // open, and checking box 2 leaves box 1 unchecked. The second apply gives level 2, with XP
        // 0 of a raised 150.
        Assert.Matches("Message \"\\+100 XP\"\n(.*\n)*Dialog levelUpDialog opened\nlevelUpDialog: open\ncheckBox1: not checked\ncheckBox2: checked\n"
            + "Message \"Level Up\"\nDialog levelUpDialog closed\nHero Warrior level 2, XP 0/150,", output);
    }

    [Fact]
    public void TheInventoryMovesItemsByDragBetweenBagHeroAndBeltAndItsDialogDressesOnAndOff()
    {
        // A new game through the tutorial saves the dungeon that the edit below changes.
        Play(NewGame + Tutorial);
        EditSave(model => model.CurrentHero.HeroItems.Add(new ItemModel(Game.Settings.Items.Bag, Game.Settings.Rarities[0], null)));
        // Drags the worn sword into bag slot 1, swaps belt slots 0 and 7, and tries the sword on
        // belt slot 1. It then puts the sword on and takes it off through the item dialog.
        string output = Play("frames 700\n" + Codes("rascroll") + "click GUI/leftTop_heroes1/heroButton\nframes 30\nhero\ndrag " + Worn + "Sword/item GUI/heroDialog/slotsPanel/bag1/item\nframes 20\nhero\n"
            + "drag GUI/toolsPanel/tool0/item GUI/toolsPanel/tool7/item\nframes 20\ndrag GUI/heroDialog/slotsPanel/bag1/item GUI/toolsPanel/tool1/item\nframes 20\nhero\n"
            + "click GUI/heroDialog/slotsPanel/bag1/item\nframes 20\nshow GUI/itemDialog/left/captionText\nclick GUI/itemDialog/left/acceptButton\nframes 20\nhero\n"
            + "click " + Worn + "Sword/item\nframes 20\nclick GUI/itemDialog/left/acceptButton\nframes 20\nhero\n");
        var heroes = output.Split('\n').Where(l => l.StartsWith("Hero ")).ToList();
        // rascroll fills the belt from FireArrow to ToVillage.
        Assert.Matches("worn \\[Sword Rarity1 [0-9/]+, Bag Rarity1, Belt Rarity5\\], bag \\[-, -, -, -, -, -, -, -\\], belt \\[FireArrow, .*, ToVillage\\]", heroes[0]);
        Assert.Matches("worn \\[Bag Rarity1, Belt Rarity5\\], bag \\[-, Sword Rarity1 [0-9/]+, -, -, -, -, -, -\\], belt \\[FireArrow, ", heroes[1]);
        // The swap puts ToVillage first and FireArrow last, while the sword dropped on the belt
        // stays in bag slot 1.
        Assert.Matches("bag \\[-, Sword Rarity1 [0-9/]+, -, -, -, -, -, -\\], belt \\[ToVillage, .*, FireArrow\\]", heroes[2]);
        Assert.Contains("captionText: text \"Sword +1\"", output);
        // Accept on a bag item wears it, adding it at the end of the worn list.
        Assert.Matches("worn \\[Bag Rarity1, Belt Rarity5, Sword Rarity1 [0-9/]+\\], bag \\[-, -, -, -, -, -, -, -\\]", heroes[3]);
        // Accept on a worn item puts it in the first free bag slot, slot 0, not the slot it came
        // from.
        Assert.Matches("worn \\[Bag Rarity1, Belt Rarity5\\], bag \\[Sword Rarity1 [0-9/]+, -, -, -, -, -, -, -\\]", heroes[4]);

        // A ring's dialog shows the bonus that it rolled.
        EditSave(model => model.CurrentHero.HeroItems.Add(new ItemModel(Game.Settings.Items.Ring, Game.Settings.Rarities[0], null)));
        output = Play("frames 700\nclick GUI/leftTop_heroes1/heroButton\nframes 30\nclick " + Worn + "Ring/item\nframes 20\nshow GUI/itemDialog/left/firstBonusValue\n");
        // The bonus text starts with a plus and a non-zero digit.
        Assert.Matches("firstBonusValue: text \"\\+[1-9]", output);
    }

    [Fact]
    public void AnErrorOpensTheExceptionDialogWhoseButtonReloadsTheGame()
    {
        // Starts in scene 2. After the error command the game prints the exception and opens its
        // dialog, and the reload button goes to scene 1.
        string output = Play("frames 300\nerror Something went wrong\nframes 20\nclick GUI/exceptionDialog/reloadButton\nframes 200\n", "2");
        Assert.Contains("Exception: Something went wrong\nDialog exceptionDialog opened\nScene 1\n", output);
    }

    /// <summary>The four steps to a neighbouring cell, and the arrow keys that make them.</summary>
    static readonly Config.Point[] Steps = new[] { new Config.Point(1, 0), new Config.Point(-1, 0), new Config.Point(0, 1), new Config.Point(0, -1) };
    /// <summary>
    /// Matches Steps index for index: Arrows[i] walks one Steps[i]. Tests find the key with
    /// Array.IndexOf(Steps, step), which relies on Point's value equality.
    /// </summary>
    static readonly string[] Arrows = { "RightArrow", "LeftArrow", "UpArrow", "DownArrow" };

    /// <summary>Changes the dungeon of the last save: the player's room, the player and a free cell beside the player.</summary>
    static void EditDangeon(Action<DangeonModel, RoomModel, PlayerModel, Config.Point> edit)
    {
        EditSave(game =>
        {
            // The dungeon and room come from the loaded game, so the edit lands in the saved game.
            var dangeon = game.CurrentBuilding.Dangeon;
            var room = dangeon.CurrentRoom;
            // Takes the first neighbour in Steps order; First throws when all four are taken.
            var free = Steps.Select(d => dangeon.Player.Position + d).First(p => Free(room, dangeon.Player, p));
            edit(dangeon, room, dangeon.Player, free);
        });
    }

    /// <summary>Whether the player may stand on the cell: nothing blocks it and no door is there.</summary>
    static bool Free(RoomModel room, PlayerModel player, Config.Point p)
    {
        // A cell holding a door counts as taken even when CheckCollision reports no collision for
        // the player.
        return !room.CheckCollision(player, p) && !room[p].Any(o => o is DoorModel);
    }

    /// <summary>Moves the player beside the first of the objects, in any room, that has a free cell beside it; that object, or null when there is none.</summary>
    static T MoveBeside<T>(DangeonModel dangeon, PlayerModel player, Func<RoomModel, IEnumerable<T>> find) where T : DangeonObjectModel
    {
        // Scans the rooms in Rooms order, each room's objects in the order find gives, and each
        // object's neighbours in Steps order; the first free cell wins. With no candidate,
        // FirstOrDefault gives the default tuple, whose null target ends the method.
        var (room, target, at) = Rooms(dangeon).SelectMany(r => find(r).SelectMany(t => Steps.Select(d => (r, t, t.Position + d)))).FirstOrDefault(c => Free(c.r, player, c.Item3));
        if (target == null)
            return null;
        // RemovePlayer runs on the old room before CurrentRoom changes; in the other order it
        // would act on the target room.
        dangeon.CurrentRoom.RemovePlayer();
        dangeon.CurrentRoom = room;
        room.AddPlayer(player, at);
        return target;
    }

    /// <summary>The dungeon's rooms.</summary>
    static IEnumerable<RoomModel> Rooms(DangeonModel dangeon)
    {
        // Goes row by row over the room grid: with Width 3, i = 4 gives the room at 1,1. Empty
        // grid cells are skipped.
        return Enumerable.Range(0, dangeon.Width * dangeon.Height).Select(i => dangeon[i % dangeon.Width, i / dangeon.Width]).Where(r => r != null);
    }

    /// <summary>Kills every enemy of the dungeon's rooms.</summary>
    static void KillAll(DangeonModel dangeon)
    {
        // Health is set to 0 directly; the enemies stay in each room's list.
        foreach (var room in Rooms(dangeon))
            room.Enemies.ForEach(e => e.Health = 0);
    }

    [Fact]
    public void TheHeroFightsByClicksAndWalksByKeysInTheDungeon()
    {
        Play(NewGame + Tutorial);
        // Filled by the lambda, which runs inside EditDangeon before the next Play.
        Config.Point enemy = default, step = default;
        // Only the new enemy is alive, and it stands beside the player; step is the offset from
        // the player to it.
        EditDangeon((dangeon, room, player, free) => { KillAll(dangeon); room.AddEnemy(enemy = free, Game.Settings.Enemies[0], 1, false); step = free - player.Position; });
        // A click on the enemy's cell attacks it, and the arrow key then walks into the cell it
        // held.
        string output = Play("frames 700\ncell " + enemy.x + " " + enemy.y + "\nframes 100\nroom\nhero\nkey " + Arrows[Array.IndexOf(Steps, step)] + "\nframes 30\nroom\n");
        // The damage message and the XP message come one right after the other.
        Assert.Matches("Message \"-[0-9]+\"\nMessage \"\\+[0-9]+ XP\"\n", output);
        Assert.Matches(Game.Settings.Enemies[0].name + " at " + enemy.x + "," + enemy.y + " dead", output);
        Assert.Matches("Hero Warrior level 1, XP [1-9]", output);
        // From the lines that show the player, keeps the part before the health; the second such
        // line is printed after the arrow key.
        var moves = output.Split('\n').Where(l => l.StartsWith("Room ") && l.Contains("player at")).Select(l => l.Substring(0, l.IndexOf(", health"))).ToList();
        // After the step, the player stands where the enemy was.
        Assert.Equal("player at " + enemy.x + "," + enemy.y, moves[1].Substring(moves[1].IndexOf("player")));
    }

    [Fact]
    public void ScrollsAndBottlesOnTheNumberKeysDoTheirEffects()
    {
        Play(NewGame + Tutorial + Codes("rascroll"));
        Config.Point enemy = default, far = default;
        // One enemy stands beside the player and one more than three cells from it, both added
        // with 3.
        EditDangeon((dangeon, room, player, free) =>
        {
            KillAll(dangeon);
            room.AddEnemy(enemy = free, Game.Settings.Enemies[0], 3, false);
            // Scans row by row for a free cell whose Manhattan distance from the near enemy is
            // over 3; for example, 5,0 from 1,1 gives 4 + 1 = 5.
            far = Enumerable.Range(0, room.Width * room.Height).Select(i => new Config.Point(i % room.Width, i / room.Width))
                .First(p => Free(room, player, p) && Math.Abs(p.x - free.x) + Math.Abs(p.y - free.y) > 3);
            room.AddEnemy(far, Game.Settings.Enemies[0], 3, false);
        });
        // Each scroll is aimed by a click on the near enemy, and then the room is printed.
        string aim = "frames 30\ncell " + enemy.x + " " + enemy.y + "\nframes 200\nroom\n";
        // Keys 2, 3 and 4 read scrolls. After rabottle, keys 1, 2 and 4 drink bottles; key n uses
        // belt slot n, counted from 1, as the belt lists below show.
        string output = Play("frames 700\nkey 2\n" + aim + "key 3\n" + aim + "key 4\n" + aim + Codes("rabottle") + "key 1\nframes 100\nkey 2\nframes 100\nhero\nroom\nkey 4\nframes 200\nroom\nhero\n");
        var rooms = output.Split('\n').Where(l => l.StartsWith("Room ") && l.Contains("player at")).ToList();
        // Key 2's scroll takes one point off the near enemy.
        Assert.Contains(" at " + enemy.x + "," + enemy.y + ", health 2/3", rooms[0]);
        // Key 3's scroll hurts the enemy and freezes it.
        Assert.Contains(" at " + enemy.x + "," + enemy.y + ", health 1/3, frozen", rooms[1]);
        // After key 4, the second enemy is at 2/3 and frozen as well.
        Assert.Matches(" at [0-9]+,[0-9]+, health 1/3, frozen [0-9]+; .* at [0-9]+,[0-9]+, health 2/3, frozen", rooms[2]);
        Assert.Contains("Message \"Drink Blood Lust\"", output);
        // Healing is followed one line later by a +1 message.
        Assert.Matches("Message \"Drink Healing\"\n.*\nMessage \"\\+1\"\n", output);
        // Reads the turns left from the room lines before and after the Time bottle on key 4; a
        // missing match makes int.Parse throw.
        var turns = rooms.Skip(3).Select(r => int.Parse(System.Text.RegularExpressions.Regex.Match(r, "turns left ([0-9]+)").Groups[1].Value)).ToList();
        // The Time bottle gives turns back.
        Assert.True(turns[1] > turns[0]);
        var heroes = output.Split('\n').Where(l => l.StartsWith("Hero ")).ToList();
        Assert.Contains("belt [-, -, StoneSkin, Time, TimeLoop", heroes[0]);
        Assert.Contains("belt [-, -, StoneSkin, -, TimeLoop", heroes[1]);
        // The Time bottle leaves everything printed before the power field unchanged.
        Assert.Equal(heroes[0].Substring(0, heroes[0].IndexOf(", power")), heroes[1].Substring(0, heroes[1].IndexOf(", power")));
    }

    [Fact]
    public void TheExitEndsTheLevelWithItsStatisticsAndLeadsToTheNextLevelAndThePlatformServicesAreTold()
    {
        Play(NewGame + Tutorial);
        DoorModel exit = null;
        EditDangeon((dangeon, room, player, free) =>
        {
            KillAll(dangeon);
            foreach (var r in Rooms(dangeon))
                r.Barrels.ForEach(b => b.IsExists = false);
            // exit stays null when no exit has a free neighbour, and exit.Position below then
            // throws.
            exit = MoveBeside(dangeon, player, r => r.Doors.Where(d => d.Type == DoorType.Exit));
        });
        // services: true keeps the platform service lines checked below.
        string output = Play("frames 700\ncell " + exit.Position.x + " " + exit.Position.y + "\nframes 300\nshow GUI/dangeon/progressDialog/caption\n"
            + "show GUI/dangeon/progressDialog/roomsText\nclick GUI/dangeon/progressDialog/continueButton\nframes 400\nkey Mouse0\nframes 200\n", services: true);
        Assert.Contains("Dialog progressDialog opened\n", output);
        Assert.Contains("caption: text \"Level Complate\"\nroomsText: text \"0\"\n", output);
        Assert.Contains("Steam: achievement ACH_NO_DIE\n", output);
        Assert.Contains("Fyber: rewarded video plays\n", output);
        Assert.Contains("DevToDev: end DarkForest 1-1 {difficulty 1, successful", output);
        Assert.Contains("Steam: leaderboard Warrior 0\n", output);
        // Continuing leads to the forest's second level.
        Assert.Contains("Dangeon Forest level 2, ", output);
    }

    [Fact]
    public void TheHeroDiesAndTheProgressDialogOffersToTryAgain()
    {
        Play(NewGame + Tutorial);
        string key = null;
        EditDangeon((dangeon, room, player, free) =>
        {
            KillAll(dangeon);
            Game.Model.CurrentHero.Health = 1;
            // k visits every cell four times, once per direction: the cell is k / 4 in row order
            // and the direction is k % 4. With Width 5, k = 23 gives cell 0,1 and direction 0,-1.
            // That cell and the next two in that direction must be free.
            var (at, i) = Enumerable.Range(0, room.Width * room.Height * 4).Select(k => (new Config.Point(k / 4 % room.Width, k / 4 / room.Width), k % 4))
                .First(c => Free(room, player, c.Item1) && Free(room, player, c.Item1 + Steps[c.Item2]) && Free(room, player, c.Item1 + Steps[c.Item2] * 2));
            // The enemy below stands two cells on, so one arrow step puts the hero, at health 1,
            // beside it.
            room.MoveObject(player, at);
            room.AddEnemy(at + Steps[i] * 2, Game.Settings.Enemies[0], 10, false);
            key = Arrows[i];
        });
        string output = Play("frames 700\nkey " + key + "\nframes 400\nshow GUI/dangeon/progressDialog/caption\nclick GUI/dangeon/progressDialog/villageButton\nframes 300\nroom\n", services: true);
        Assert.Contains("Dialog progressDialog opened\ncaption: text \"Die\"\n", output);
        Assert.Contains("DevToDev: start DarkForest 1-1 ", output);
        // After the village button, a room line shows the player at full health, 10/10.
        Assert.Matches("Dialog progressDialog closed\n(.*\n)*Room .*: player at .*, health 10/10", output);
    }

    [Fact]
    public void RunningOutOfTurnsLeadsToTheVillageWhoseDangeonIsGeneratedFromItsSettings()
    {
        Play(NewGame + Tutorial);
        // A turn count of 10000 ends the level by turns as soon as it runs, which the Time caption
        // below checks.
        EditDangeon((dangeon, room, player, free) => dangeon.TurnsPassed = 10000);
        // After the village, raunlock, a click at x 282 and the loading screen lead into another
        // dungeon, whose rooms are printed.
        string output = Play("frames 700\nframes 300\nshow GUI/dangeon/progressDialog/caption\nclick GUI/dangeon/progressDialog/villageButton\nframes 500\nkey Mouse0\nframes 100\n" + Codes("raunlock") + At(282) + "frames 500\nkey Mouse0\nframes 100\nroom\n", services: true);
        Assert.Contains("Dialog progressDialog opened\ncaption: text \"Time\"\n", output);
        Assert.Contains("DevToDev: event Level Failed By Turns {", output);
        // The dungeon line is followed by room lines, each reporting one or more walls.
        Assert.Matches("Dangeon Dangeon level 1, [0-9]+x[0-9]+\n(Room .*: enemies \\[.*\\], .* [1-9][0-9]* walls, .*\n)+", output);
    }

    [Fact]
    public void TheHeroBreaksABarrelAndPicksUpTheItemInIt()
    {
        Config.Point at = default;
        // Retries on a fresh folder until a generated level has a barrel without an enemy and with
        // a free cell beside it.
        for (BarrelModel barrel = null; barrel == null; )
        {
            NewMachine();
            Play(Level2);
            EditDangeon((dangeon, room, player, free) =>
            {
                // Two item choices, a helmet and a sword, each with Value 1 and Step 1.
                var two = new[] { Game.Settings.Items.Helmet, Game.Settings.Items.Sword }.Select(i => new ItemChanceSettings { Type = i, Value = 1, Step = 1 }).ToArray();
                var picks = Enumerable.Range(0, 4).Select(i => dangeon.GenerateItem(two)).ToList();
                // The first of four picks must come again among the next three.
                Assert.Contains(picks[0], picks.Skip(1));
                KillAll(dangeon);
                barrel = MoveBeside(dangeon, player, r => r.Barrels.Where(b => b.Type != BarrelType.Enemy));
                // Leaves barrel null, so the loop starts over.
                if (barrel == null)
                    return;
                // Health 1 lets a single hit break the barrel.
                barrel.Health = 1;
                // Removes any items already under the barrel, so the helmet is the only one there.
                dangeon.CurrentRoom.Items.Where(i => i.Position == barrel.Position).ToList().ForEach(i => i.IsExists = false);
                dangeon.CurrentRoom.AddItem(at = barrel.Position, Game.Settings.Items.Helmet, Game.Settings.Rarities[0], null);
            });
        }
        // The cell is clicked twice: the first click breaks the barrel, and the second walks there
        // and takes the item.
        string cell = "cell " + at.x + " " + at.y + "\nframes 100\nroom\n";
        string output = Play("frames 700\n" + cell + cell + "hero\n");
        var rooms = output.Split('\n').Where(l => l.StartsWith("Room ") && l.Contains("player at")).ToList();
        string item = "; [^;]* at " + at.x + "," + at.y + "(;|$)";
        // After the first click, an item lies at the cell and no barrel is listed there.
        Assert.Matches(item, rooms[0]);
        Assert.DoesNotContain("barrel at " + at.x + "," + at.y + ";", rooms[0]);
        Assert.Contains("Message \"Take\nHelmet +1\"", output);
        // After the second click, the item is gone from the room.
        Assert.DoesNotMatch(item, rooms[1]);
    }

    [Fact]
    public void TheTimeLoopBottleLoadsTheSavedTurnsBack()
    {
        Play(NewGame + Tutorial + Codes("rascroll", "rabottle"));
        Config.Point step = default;
        // step points at the free neighbour.
        EditDangeon((dangeon, room, player, free) => { KillAll(dangeon); step = free - player.Position; });
        // Key 5 drinks the TimeLoop bottle, which sits in the fifth belt slot.
        string output = Play("frames 700\nroom\nkey " + Arrows[Array.IndexOf(Steps, step)] + "\nframes 60\nroom\nkey 5\nframes 200\nroom\nhero\n");
        var rooms = output.Split('\n').Where(l => l.StartsWith("Room ") && l.Contains("player at")).ToList();
        Assert.NotEqual(rooms[0], rooms[1]);
        // The step is undone: the room line equals the one before it.
        Assert.Equal(rooms[0], rooms[2]);
        // The fifth belt slot is empty after drinking.
        Assert.Contains("belt [BloodLust, Healing, StoneSkin, Time, -, ", output);
    }

    [Fact]
    public void ALockedDoorTakesAKeyAndLeadsToTheNextRoom()
    {
        DoorModel door = null;
        Config.Point key = default;
        // Retries on a fresh folder until a generated level has a door with a free cell beside it.
        while (door == null)
        {
            NewMachine();
            Play(Level2);
            EditDangeon((dangeon, room, player, free) =>
            {
                KillAll(dangeon);
                door = MoveBeside(dangeon, player, r => r.Doors.Where(d => d.Type == DoorType.Door));
                if (door == null)
                    return;
                // Closed, so the first click meets the door while no key is held.
                door.IsOpen = false;
                // The key lies beside the player's new place, in the room that MoveBeside switched
                // to.
                key = Steps.Select(d => player.Position + d).First(p => Free(dangeon.CurrentRoom, player, p));
                dangeon.CurrentRoom.AddItem(key, Game.Settings.Items.Key, null, null);
            });
        }
        string toDoor = "cell " + door.Position.x + " " + door.Position.y + "\nframes 200\nroom\n";
        // Door, then key, then door again.
        string output = Play("frames 700\n" + toDoor + "cell " + key.x + " " + key.y + "\nframes 100\n" + toDoor);
        // Cutting at ':' keeps only the room label, such as "Room 0,0".
        var rooms = output.Split('\n').Where(l => l.StartsWith("Room ") && l.Contains("player at")).Select(l => l.Substring(0, l.IndexOf(':'))).ToList();
        Assert.Contains("Message \"No Keys\"\n", output);
        Assert.Contains("Message \"Take\nKey\"", output);
        // The second door click leads to another room.
        Assert.NotEqual(rooms[0], rooms[1]);
    }

    /// <summary>A new game, past the designed first level to a generated one by the cheats menu.</summary>
    static readonly string Level2 = NewGame + Tutorial + Cheats + "click GUI/cheats_menu/items/NextLevel\nframes 400\nkey Mouse0\nframes 200\n";

    /// <summary>
    /// Screen x of the quest giver's building, for At.
    /// </summary>
    const int CityHall = 896;

    /// <summary>The quest of that name in the game's settings.</summary>
    static QuestSettings Quest(string name)
    {
        // First throws when no quest has that name.
        return Game.Settings.Quests.First(q => q.name == name);
    }

    [Fact]
    public void AQuestStartsAtItsGiverShowsInTheJournalAndPaysItsRewardWhenItsGoalIsReached()
    {
        // Talks to the giver and accepts with answer1, then prints the quests. It reads the
        // journal through the hero dialog and then enters the forest.
        string output = Play(ToVillage + At(CityHall) + "frames 100\nshow GUI/questDialog/answer1/text\nclick GUI/questDialog/answer1\nframes 60\nquests\n"
            + "click GUI/leftTop_heroes1/heroButton\nframes 30\nclick GUI/heroDialog/questsButton\nframes 30\nshow GUI/questJournalDialog/name\nshow GUI/questJournalDialog/xp_text\n"
            + "click GUI/questJournalDialog/close\nframes 30\n" + Close + At(DarkForest) + "frames 500\nkey Mouse0\nframes 100\n");
        // Accepting starts stage 1 of FirstSteps, with progress 0 of 2.
        Assert.Contains("Dialog questDialog opened\nLine \"The forest is full of skeletons.\"\ntext: text \"I will go.\"\nMessage \"Quest Stage Started Into the forest\"\n"
            + "Dialog questDialog closed\nQuests: active [FirstSteps stage 1 0/2], finished [], failed [], quest items [], rewards to take []\n", output);
        // The journal shows the quest's name and its XP reward of 50.
        Assert.Contains("Dialog questJournalDialog opened\nname: text \"Into the forest\"\nxp_text: text \"50\"\n", output);
        DoorModel exit = null;
        EditDangeon((dangeon, room, player, free) =>
        {
            KillAll(dangeon);
            foreach (var r in Rooms(dangeon))
                r.Barrels.ForEach(b => b.IsExists = false);
            exit = MoveBeside(dangeon, player, r => r.Doors.Where(d => d.Type == DoorType.Exit));
        });
        // Reaching the exit and continuing completes the quest.
        output = Play("frames 700\ncell " + exit.Position.x + " " + exit.Position.y + "\nframes 300\nclick GUI/dangeon/progressDialog/continueButton\nframes 400\nkey Mouse0\nframes 200\nquests\nhero\n");
        // The 50 XP shown in the journal is added when the quest finishes.
        Assert.Contains("Quests: active [], finished [FirstSteps], failed [], quest items [], rewards to take []\nHero Warrior level 1, XP 50/100, gold 20,", output);
    }

    [Fact]
    public void AKilledMonsterDropsTheQuestItemsAndTheGiverTakesThemForTheRewardItem()
    {
        Play(NewGame + Tutorial);
        Config.Point enemy = default;
        EditDangeon((dangeon, room, player, free) =>
        {
            KillAll(dangeon);
            // Sets up a skeleton beside the player, in a game where FirstSteps is done, Bones is
            // active and two of the first quest item are held.
            room.AddEnemy(enemy = free, Game.Settings.Enemies.Sceleton, 1, false);
            Game.Model.CurrentHero.FinishedQuests.Add(Quest("FirstSteps").GetID(), true);
            Game.Model.CurrentHero.ActiveQuests.Add(Quest("Bones").GetID(), new QuestModel(Quest("Bones")));
            Game.Model.CurrentHero.QuestItems.Add(new QuestItemModel(Game.Settings.QuestItems[0]) { Count = 2 });
        });
        // Killing the skeleton drops one more, so 2 + 1 = 3 skulls, and Bones moves to stage 2.
        string output = Play("frames 700\ncell " + enemy.x + " " + enemy.y + "\nframes 100\nquests\n");
        Assert.Contains("Message \"Take\nSkull\"", output);
        Assert.Contains("Message \"Quest Stage Started Back to the mayor\"\nQuests: active [Bones stage 2 0/1], finished [FirstSteps], failed [], quest items [Skull 3],", output);
        // Runs out the turns to get back to the village.
        EditDangeon((dangeon, room, player, free) => dangeon.TurnsPassed = 10000);
        output = Play("frames 700\nframes 300\nclick GUI/dangeon/progressDialog/villageButton\nframes 500\nkey Mouse0\nframes 100\n" + At(CityHall) + "frames 100\n"
            + "click GUI/questDialog/answer1\nframes 200\nquests\nhero\n");
        // In the village, a tutorial line comes before the giver's dialog, which pays 100 XP.
        Assert.Contains("Tutorial \"Someone in the village needs you.\"\nDialog questDialog opened\nLine \"You found all three skulls.\"\nMessage \"+100 XP\"\nDialog questDialog closed\n", output);
        // The skulls are taken, Bones finishes, and a Fire helmet waits among the rewards to take.
        Assert.Matches("Quests: active \\[\\], finished \\[Bones, FirstSteps\\], failed \\[\\], quest items \\[\\], rewards to take \\[Helmet Rarity2 [0-9/]+ Fire\\]\nHero Warrior .* gold 30,", output);
    }

    [Fact]
    public void TheTutorialPointsAtTheHeroButtonThenAtACellAndItsCloseButtonTurnsItOff()
    {
        // The tutorial's click is replaced by a click on cell 5,6, so the second hint's step is
        // done by walking there.
        string output = Play(NewGame + Tutorial.Replace("key Mouse0", "cell 5 6") + "room\n", services: true);
        // Each hint is followed by service events -1 and then the step number.
        Assert.Contains("Tutorial \"Open the hero dialog.\"\nDevToDev: tutorial -1\nDevToDev: tutorial 1\nDialog heroDialog opened\nDialog heroDialog closed\n"
            + "Tutorial \"Click a cell to walk there.\"\nDevToDev: tutorial -1\nDevToDev: tutorial 2\n", output);
        // The first level has a single room, with the player at 5,6 and the exit at 5,1.
        Assert.Matches("Room 0,0: player at 5,6, .*; Sceleton .*; Sword Rarity1 [0-9/]+ at 7,3; door Exit at 5,1\nDangeon Forest level 1, 1x1\n", output);

        // A second new game on a fresh folder, this time turning the tutorial off.
        NewMachine();
        output = Play(NewGame + "click GUI/tutorial/close\nframes 20\nclick GUI/tutorialCancelDialog/turnOff\nframes 60\nclick GUI/leftTop_heroes1/heroButton\nframes 30\n", services: true);
        // Turning it off reports tutorial 0, and the hero button then opens the dialog with no
        // hint.
        Assert.Contains("Tutorial \"Open the hero dialog.\"\nDialog tutorialCancelDialog opened\nDevToDev: tutorial 0\nDialog tutorialCancelDialog closed\nDialog heroDialog opened\n", output);
        Assert.DoesNotContain("Click a cell", output);
    }

    /// <summary>
    /// Opens the cheats menu and prints the names of its items.
    /// </summary>
    const string Cheats = "click GUI/rightTop_cheatsButton\nframes 20\nshow GUI/cheats_menu/items\n";

    [Fact]
    public void TheCheatsMenuOffersTheCheatsOfTheModeWithTheirOptionsAndAnUnknownCodeDoesNothing()
    {
        // In the dungeon it creates a Sceleton and opens the minimap. It then reads a scroll to
        // the village, uses the Gold cheat there and ends with the unknown code xyz.
        string output = Play(NewGame + Tutorial + Cheats + "choose Sceleton\nclick GUI/cheats_menu/items/Create Enemy\nframes 30\nroom\n" + Cheats + "click GUI/cheats_menu/items/MiniMap\nframes 20\n"
            + "key Escape\nframes 20\n" + Codes("rascroll") + "key 8\nframes 500\nkey Mouse0\nframes 100\n" + Cheats + "click GUI/cheats_menu/items/Gold\nframes 30\nhero\n" + Codes("xyz"));
        // The dungeon menu lists fifteen cheats in this order.
        Assert.Contains("Dialog cheats_menu opened\nitems: [ChangeHero, MiniMap, Scrolls, Bottles, Get Items, Create Enemy, BreakWeapon, God Mode, Gold, NextLevel, LevelUp, AddPower, GoVillage, "
            + "Unlock Buildings, ResetGame]\nDialog cheats_menu closed\nRoom ", output);
        Assert.Matches("Room [^\n]*; Sceleton at [0-9]+,[0-9]+, health 3/3;", output);
        Assert.Contains("Dialog cheats_miniMap opened\nDialog cheats_menu closed\n", output);
        // The village menu lists nine of them.
        Assert.Contains("items: [Scrolls, Bottles, Get Items, God Mode, Gold, LevelUp, AddPower, Unlock Buildings, ResetGame]\n", output);
        // The Gold cheat leaves the hero with 10000 gold.
        Assert.Contains("Dialog cheats_menu closed\nHero Warrior level 1, XP 0/100, gold 10000,", output);
        // The output before the first Village line must end with the code dialog opening and
        // closing, with nothing printed for xyz, and then the options closing. If no Village line
        // appears, IndexOf gives -1 and Substring throws.
        Assert.EndsWith("Dialog options opened\nDialog menu closed\nDialog code opened\nDialog code closed\nDialog options closed", output.Substring(0, output.IndexOf("\nVillage: ")));
    }
}

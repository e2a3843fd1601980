/*
 * Builds and holds one underground level: a grid of rooms, the player, the current room, the
 * difficulty, and counters that carry over between levels. Generate takes one of two paths. It
 * either carves a random layout with RoomConstructor and Graph, or copies an authored
 * DangeonSettings layout and pairs up facing doors. The random path lays a longest main path,
 * grows branches off it, and places the player and the exit. It then runs CheckWeapon, spawns
 * enemies and torches, and adds keys, items and barrels. Difficulty values and item counts are
 * cached per level, and several chance counters persist across calls, so results depend on the
 * order in which levels are generated.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

[System.Serializable]
public class DangeonModel : BaseModel
{
    /// <summary>
    /// Tile size of every room. FromSettings clamps authored positions into the inner band 1..9,
    /// one tile in from each edge.
    /// </summary>
    public const int RoomWidth = 11;
    public const int RoomHeight = 11;

    /// <summary>
    /// Walls-generation state used by GetNextWallsGenerateParams. The chance grows room by room
    /// until a roll succeeds, which resets it. A count of -1 means the base count has not yet been
    /// read from settings.
    /// </summary>
    int wallsGenerateRoomsChance = 0;
    int wallsGenerateWallsPercent = 20;
    int wallsGenerateRoomsCount = -1;

    /// <summary>
    /// Percent chances used by GetComplexity. Each failed roll raises them by DecStep or IncStep,
    /// and a successful roll resets them to 0. They are kept across levels.
    /// </summary>
    int decProbability = 0;
    int incProbability = 0;

    /// <summary>
    /// Cache of rolled complexity values, indexed by level - 1, so a level keeps its value once it
    /// has been computed.
    /// </summary>
    System.Collections.Generic.List<int> complexityList = new System.Collections.Generic.List<int>();

    PlayerModel player;
    RoomModel currentRoom;
    RoomModel[,] rooms;

    int width;
    int height;

    int failedCount;

    DangeonType type;

    int turnsAdd;
    int turnsPassed;
    int beginTurnsAdd;
    int beginTurnsPassed;

    /// <summary>
    /// Cache of per-level item counts, filled ten levels at a time by GetItemsCount.
    /// </summary>
    List<int> itemsCountList = new List<int>();
    /// <summary>
    /// Stateful pickers handed to rooms and kept across levels, so earlier picks can influence
    /// later ones.
    /// </summary>
    ItemChancesList itemChances = new ItemChancesList();
    RarityChancesList rarityChances = new RarityChancesList();

    bool isTeleportOpen;

    /// <summary>
    /// Level is 1-based. maximumLevel follows the highest level reached through the Level setter.
    /// </summary>
    int level = 1;
    int maximumLevel = 1;
    int complexity = 1;

    public DangeonModel()
    {
        complexity = 1;
    }

    void MakeDoor()
    {

    }

    /// <summary>
    /// Creates the list for a grid cell on the first door added there, so callers need not pre-fill
    /// the array.
    /// </summary>
    void AddDoor(List<DoorModel>[,] doors, DoorModel door, Point pos)
    {
        if (doors[pos.x, pos.y] == null)
        {
            doors[pos.x, pos.y] = new List<DoorModel>();
        }
        doors[pos.x, pos.y].Add(door);
    }

    /// <summary>
    /// Walks the shortest graph path between the two indices and creates one RoomModel per cell.
    /// Each cell is marked with -index so later scans treat it as taken. Each new room is linked to
    /// the previous one: prev.AddDoor(pos) puts a door on the previous room, and its flipped copy
    /// becomes the new room's entry door.
    /// </summary>
    void InitWay(Graph g, RoomConstructor dangeon, Graph.TwoIndices indices, DoorModel firstDoor, int index)
    {
        var shortest = g.GetWayList(indices.Index1, indices.Index2);

        RoomModel prev = null;

        for (int i = 0; i < shortest.Count; i++)
        {
            var point = g[shortest[i]];
            // The constructor grid has a one-cell border, so graph cell (1,1) maps to rooms[0,0].
            var pos = new Point(point.x - 1, point.y - 1);
            // Generate's branch scan treats negative cells as used and cells equal to 0 as free,
            // so this mark is what stops a cell being reused.
            dangeon[point.x, point.y] = -index;

            DoorModel doorFirst = null;
            // The first room of a branch enters through the door supplied by the caller. The first
            // room of the main path gets none.
            if (i == 0 && firstDoor != null)
            {
                doorFirst = firstDoor;
            }
            else if (i > 0)
            {
                doorFirst = prev.AddDoor(pos).CreateFlipped();
            }

            // The main path uses index 1, so its rooms carry Flag -1 and branch rooms carry -2 or
            // lower. GenerateItems relies on this to tell them apart.
            var room = new RoomModel(pos, doorFirst, GetNextWallsGenerateParams()) { Flag = -index };
            rooms[pos.x, pos.y] = room;
            prev = room;
        }
    }

    /// <summary>
    /// Takes the first ordinary door, builds a tile graph of the room, and returns the far end of
    /// the pair GetMaxDistances reports from that door's access point. It throws if the room has no
    /// door of type Door. Generate avoids this for a single-room layout by taking the other branch.
    /// </summary>
    Point GetRoomEnterPoint(RoomModel room)
    {
        foreach (var door in room.Doors)
        {
            if (door.Type == DoorType.Door)
            {
                var graph = new Graph(room);
                var indices = graph.GetMaxDistances(graph.IndexOf(DoorModel.GetAccessPoint(door, room.Width, room.Height)).Value).GetRandomIndices();
                return graph[indices.Index2];
            }
        }

        throw new Exception();
    }

    /// <summary>
    /// Extends the cache up to the requested level. The base is max(1,
    /// ceil((level-1)/(Devider+1))). For example, with Devider 4, level 11 gives ceil(10/5) = 2. A
    /// successful decrease roll subtracts a random 1..max(1, ceil(base*DecCoeff)), with a floor of
    /// 1. Otherwise decProbability grows and an increase roll can add 1..max(1,
    /// ceil(base*IncCoeff)) in the same way.
    /// </summary>
    public int GetComplexity(int level)
    {
        while (level - 1 >= complexityList.Count)
        {
            int complexity = Mathf.Max(1, Mathf.CeilToInt((float)complexityList.Count / (Game.Settings.Room.Devider + 1)));

            if (Utils.Random.Next(100) < decProbability)
            {
                decProbability = 0;

                int min = 1;
                int max = Mathf.CeilToInt(complexity * Game.Settings.Room.DecCoeff);
                if (max < min)
                    max = min;

                complexity -= Utils.Random.Next(min, max + 1);
                if (complexity < 1)
                    complexity = 1;
            }
            else
            {
                decProbability += Game.Settings.Room.DecStep;
                if (Utils.Random.Next(100) < incProbability)
                {
                    incProbability = 0;

                    int min = 1;
                    int max = Mathf.CeilToInt(complexity * Game.Settings.Room.IncCoeff);
                    if (max < min)
                        max = min;

                    complexity += Utils.Random.Next(min, max + 1);
                }
                else
                {
                    incProbability += Game.Settings.Room.IncStep;
                }
            }

            complexityList.Add(complexity);
        }

        // DangeonDifficulty is added on each return and is never stored in the cache, so cached
        // values stay independent of the dungeon type.
        int result = complexityList[level - 1];

        if (Type == DangeonType.Dangeon)
            result += Game.Settings.Room.DangeonDifficulty;

        return result;
    }

    /// <summary>
    /// Converts authored coordinates, where y counts upward, into room tiles with y flipped and
    /// both axes clamped to 1..9. For example, (0, 3) becomes x = max(1, 0) = 1 and y = 11 - 3 - 1
    /// = 7, giving (1, 7).
    /// </summary>
    Point FromSettings(Vector2 pos)
    {
        return new Point(Mathf.Min(RoomWidth - 1 - 1, Mathf.Max(0 + 1, (int)pos.x)), Mathf.Min(RoomHeight - 1 - 1, Mathf.Max(0 + 1, RoomHeight - (int)pos.y - 1)));
    }

    /// <summary>
    /// Ensures the hero can get a working weapon of player.WeaponSettings. A weapon with Strength
    /// above 0, equipped or in the bag (bag only if the level allows it), ends the check. A broken
    /// one contributes its RepairPrice, or 0 if a repair scroll is in the bag or tools. Otherwise
    /// the cheapest matching shop item is compared with gold plus the sell value of every item. If
    /// even that cannot pay, a first-rarity weapon is dropped near the player.
    /// </summary>
    void CheckWeapon(RoomModel room)
    {
        bool hasRepairScrollBag = false;
        foreach (var item in Game.Model.CurrentHero.BagItems)
        {
            if (item != null && item.ItemSettings == Game.Settings.Scrolls.Repair)
            {
                hasRepairScrollBag = true;
                break;
            }
        }
        if (!hasRepairScrollBag)
        {
            foreach (var item in Game.Model.CurrentHero.ToolItems)
            {
                if (item != null && item.ItemSettings == Game.Settings.Scrolls.Repair)
                {
                    hasRepairScrollBag = true;
                    break;
                }
            }
        }
            
        bool hasWeapon = false;
        // int.MaxValue means no way to obtain the weapon has been found. In that case the gold
        // comparison below still triggers the drop.
        int weaponBuyPrice = int.MaxValue;
        ItemSettings itemSettings = player.WeaponSettings;
        foreach (var item in Game.Model.CurrentHero.HeroItems)
        {
            if (item != null && item.ItemSettings == itemSettings)
            {
                if (item.Strength > 0)
                {
                    hasWeapon = true;
                    break;
                }
                else
                {
                    if (!hasRepairScrollBag)
                    {
                        weaponBuyPrice = Mathf.Min(weaponBuyPrice, item.RepairPrice.Value);
                    }
                    else
                    {
                        weaponBuyPrice = 0;
                    }
                }
            }
        }

        if (!hasWeapon)
        {
            foreach (var item in Game.Model.CurrentHero.BagItems)
            {
                if (item != null && item.ItemSettings == itemSettings && item.GetMinimumLevel() <= Game.Model.CurrentHero.Level)
                {
                    if (item.Strength > 0)
                    {
                        hasWeapon = true;
                        break;
                    }
                    else
                    {
                        if (!hasRepairScrollBag)
                        {
                            weaponBuyPrice = Mathf.Min(weaponBuyPrice, item.RepairPrice.Value);
                        }
                        else
                        {
                            weaponBuyPrice = 0;
                        }
                    }
                }
            }
        }

		if (!hasWeapon)
		{
			foreach (VillageObjectModel item in Game.Model.Village.Buildings)
			{
				foreach (CharacterModel character in item.Characters)
				{
					foreach (ItemModel shopItem in character.ShopItems)
                    {
                        if (shopItem != null && shopItem.ItemSettings == itemSettings)
						{
							weaponBuyPrice = Mathf.Min(weaponBuyPrice, shopItem.BuyPrice.Value);
						}
					}
				}
			}

            int gold = Game.Model.CurrentHero.Gold;

            // Equipped bag and belt are left out of the sellable total, while everything in the
            // bag and tool slots counts.
            foreach(var item in Game.Model.CurrentHero.HeroItems)
            {
                if (item != null && item.ItemSettings != Game.Settings.Items.Bag && item.ItemSettings != Game.Settings.Items.Belt)
                {
                    gold += item.SellPrice.Value;
                }
            }

            foreach (var item in Game.Model.CurrentHero.BagItems)
            {
                if (item != null)
                {
                    gold += item.SellPrice.Value;
                }
            }

            foreach (var item in Game.Model.CurrentHero.ToolItems)
            {
                if (item != null)
                {
                    gold += item.SellPrice.Value;
                }
            }

            if (gold < weaponBuyPrice)
            {
                var generatePoints = room.GetGeneratePoints();
                if (generatePoints.Count > 0)
                {
                    var generatePoint = generatePoints[0];
                    // Squared distances are enough for comparison. On a tie, the earlier generate
                    // point is kept.
                    int distance = (generatePoint.x - player.Position.x) * (generatePoint.x - player.Position.x) + (generatePoint.y - player.Position.y) * (generatePoint.y - player.Position.y);
                    for (int i = 1; i < generatePoints.Count; i++)
                    {
                        int currDistance = (generatePoints[i].x - player.Position.x) * (generatePoints[i].x - player.Position.x) + (generatePoints[i].y - player.Position.y) * (generatePoints[i].y - player.Position.y);
                        if (currDistance < distance)
                        {
                            distance = currDistance;
                            generatePoint = generatePoints[i];
                        }
                    }

                    room.AddItem(generatePoint, itemSettings, Game.Settings.Rarities[0], null);
                }
            }
        }
    }

    /// <summary>
    /// isEmpty forces a single room with no enemies, keys, items or barrels. A non-null settings
    /// without isEmpty loads the authored layout. editor allows starting in a chosen authored room.
    /// </summary>
    public void Generate(bool isEmpty, DangeonSettings settings, bool editor)
    {
        if (player == null)
        {
            player = new PlayerModel();
        }

        complexity = GetComplexity(level);

        // The room target is complexity plus 1 with 50% chance and plus 1 more with 25%, so
        // complexity 3 gives 3 to 5 rooms.
        int count = complexity;

        if (Utils.Random.Next(100) < 50)
            count++;

        if (Utils.Random.Next(100) < 25)
            count++;

        if (isEmpty)
            count = 1;

        RoomConstructor dangeon = null;

        if (settings == null || isEmpty)
        {
            // Starting grid side is floor(sqrt(2*count)); count 5 gives 3 by 3.
            int roomNumWidth = (int)Mathf.Sqrt(count * 2);
            int roomNumHeight = roomNumWidth;

            int step = 0;
            int step1 = 0;
            // Rebuilds the constructor until the number of 0 cells, which later code treats as
            // room cells, equals count. After every 5 misses, the smaller side grows when there
            // are too few cells, or the larger side shrinks (minimum 1) when there are too many.
            // After more than 10 resizes, the last result is kept even if its size differs from
            // count.
            while (true)
            {
                dangeon = new RoomConstructor(roomNumWidth + 2, roomNumHeight + 2, 1, 20, null, null);

                int s = 0;

                for (int i = 0; i < dangeon.Width; i++)
                {
                    for (int j = 0; j < dangeon.Height; j++)
                    {
                        if (dangeon[i, j] == 0)
                            s++;
                    }
                }
                
                if (s == count)
                    break;

                step++;

                if (step >= 5)
                {
                    if (s < count)
                    {
                        if (roomNumWidth < roomNumHeight)
                            roomNumWidth++;
                        else
                            roomNumHeight++;
                    }
                    else
                    {
                        if (roomNumWidth > roomNumHeight)
                        {
                            roomNumWidth--;
                            if (roomNumWidth < 1)
                                roomNumWidth = 1;
                        }
                        else
                        {
                            roomNumHeight--;
                            if (roomNumHeight < 1)
                                roomNumHeight = 1;
                        }
                    }

                    step = 0;

                    step1++;
                    if (step1 > 10)
                        break;
                }
            }

            // Removing the one-cell border on each side gives the room grid size.
            width = dangeon.Width - 2;
            height = dangeon.Height - 2;
            rooms = new RoomModel[width, height];

            int index = 1;

            var g = new Graph(dangeon, Graph.DistanceFunc);

            // The main path joins two cells at maximal graph distance. The first becomes the start
            // room and the second the exit room.
            var maxIndices = g.GetMaxDistances().GetRandomIndices();
            InitWay(g, dangeon, maxIndices, null, index);
            var player1 = g[maxIndices.Index1];
            var player2 = g[maxIndices.Index2];

            // Each pass finds the first free cell, scanning column by column, that has a used
            // neighbour. It runs a new branch from that cell to the cell farthest from it,
            // entering through a door flipped from the neighbour room's new door. The loop stops
            // when no free cell touches a used one, so every reachable free cell ends up as a
            // room.
            while (true)
            {
                index++;
                Point add = new Point(-1, -1);
                Point add1 = new Point(-1, -1);

                for (int i = 1; i < dangeon.Width - 1; i++)
                {
                    for (int j = 1; j < dangeon.Height - 1; j++)
                    {
                        if (dangeon[i, j] == 0)
                        {
                            if (dangeon[i - 1, j] < 0)
                            {
                                add = new Point(i - 1, j);
                            }
                            else if (dangeon[i + 1, j] < 0)
                            {
                                add = new Point(i + 1, j);
                            }
                            else if (dangeon[i, j - 1] < 0)
                            {
                                add = new Point(i, j - 1);
                            }
                            else if (dangeon[i, j + 1] < 0)
                            {
                                add = new Point(i, j + 1);
                            }

                            if (add.x >= 0)
                            {
                                add1 = new Point(i, j);
                                break;
                            }
                        }
                    }

                    if (add.x >= 0)
                        break;
                }

                if (add.x >= 0)
                {
                    // The graph is rebuilt because the grid now holds the negative marks of the
                    // paths laid so far.
                    g = new Graph(dangeon, Graph.DistanceFunc);
                    maxIndices = g.GetMaxDistances(g.IndexOf(add1).Value).GetRandomIndices();
                    DoorModel door = rooms[add.x - 1, add.y - 1].AddDoor(new Point(add1.x - 1, add1.y - 1), false).CreateFlipped();
                    InitWay(g, dangeon, maxIndices, door, index);
                }
                else
                {
                    break;
                }
            }

            currentRoom = rooms[player1.x - 1, player1.y - 1];
            var room1 = rooms[player2.x - 1, player2.y - 1];
            // When start and exit differ, each gets the tile farthest from its door. For a
            // one-room path, the player and the exit take the two ends of the room's farthest tile
            // pair instead.
            if (player1 != player2)
            {
                currentRoom.AddPlayer(player, GetRoomEnterPoint(currentRoom));
                room1.AddDoor(new DoorModel(GetRoomEnterPoint(room1), DoorType.Exit));
            }
            else
            {
                var g1 = new Graph(rooms[player1.x - 1, player1.y - 1]);
                var maxIndices1 = g1.GetMaxDistances().GetRandomIndices();
                currentRoom.AddPlayer(player, g1[maxIndices1.Index1]);
                room1.AddDoor(new DoorModel(g1[maxIndices1.Index2], DoorType.Exit));
            }

            // Must run after AddPlayer, because the dropped weapon is placed by distance from
            // player.Position.
            CheckWeapon(currentRoom);

            List<UnitModel> allEnemies = new List<UnitModel>();

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (rooms[i, j] != null)
                    {
                        if (!isEmpty)
                        {
                            rooms[i, j].GenerateEnemies();
                            allEnemies.AddRange(rooms[i, j].Enemies);
                        }
                        rooms[i, j].AddTorches();
                    }
                }
            }

            // Hands out addHp single health points to random enemies. Each enemy is capped at
            // dangeonAdvance + floor(base health * complexity * AddHpCoef). Level and complexity
            // are read from Game.Dangeon.Model, not from this instance's fields.
            if (allEnemies.Count > 0)
            {
                int dangeonNumber;
                int levelNumber;
                DangeonController.GetLevelNumbers(Game.Dangeon.Model.Level, out dangeonNumber, out levelNumber);

                int dangeonAdvance = Mathf.FloorToInt((Game.Dangeon.Model.Complexity - 1) * Game.Settings.Room.AddHpCoef);

                // For example, dungeon 2, level 3 gives 5 + 2 - 1 = 6 points. Dungeon 1, level 1
                // gives -1, so the loop below does not run.
                int addHp = (((dangeonNumber - 1) * 5 + (levelNumber - 1) - 1));

                for (int i = addHp; i > 0; i--)
                {
                    var enemy = allEnemies[Utils.Random.Next(0, allEnemies.Count)];
                    if (enemy.Health < dangeonAdvance + Mathf.FloorToInt(enemy.UnitSettings.Health * Game.Dangeon.Model.Complexity * Game.Settings.Room.AddHpCoef))
                    {
                        enemy.Health++;
                        enemy.HealthMaximum++;
                    }
                }
            }

            if (!isEmpty)
            {
                // GenerateKeys walks from currentRoom along NextDoor links, so it needs the start
                // room set above.
                GenerateKeys();

                GenerateItems();

                GenerateBarrels();
            }
        }
        else
        {
            int xMin = int.MaxValue;
            int xMax = int.MinValue;
            int yMin = int.MaxValue;
            int yMax = int.MinValue;

            // A bounding box of authored room positions sets the grid size, and positions are
            // shifted so the smallest x and y become 0.
            foreach (var room in settings.Rooms)
            {
                xMin = Math.Min(xMin, (int)room.Position.x);
                xMax = Math.Max(xMax, (int)room.Position.x);
                yMin = Math.Min(yMin, (int)room.Position.y);
                yMax = Math.Max(yMax, (int)room.Position.y);
            }

            width = xMax - xMin + 1;
            height = yMax - yMin + 1;

            rooms = new RoomModel[width, height];

            List<RoomModel> roomList = new List<RoomModel>();

            Point playerPos = new Point(1, 1);

            for (int i = 0; i < settings.Rooms.Count; i++)
            {
                var currRoom = settings.Rooms[i];

                // y is flipped so the top authored row lands at index 0. For example, yMin 0 and
                // yMax 2 give height 3, so a room at y 2 goes to row 0.
                var pos = new Point((int)currRoom.Position.x - xMin, Height - ((int)currRoom.Position.y - yMin) - 1);

                RoomModel roomModel = null;
                // A later authored room at an already-filled cell is ignored completely.
                if (rooms[pos.x, pos.y] == null)
                {
					roomModel = new RoomModel(pos, null, new WallsGenerateParams(4, 20), currRoom);
                    roomList.Add(roomModel);
                    rooms[pos.x, pos.y] = roomModel;

                    // Only the first authored room supplies the player's start tile.
                    if (i == 0)
                    {
                        playerPos = FromSettings(currRoom.PlayerPosition);
                    }

                    foreach (var enemy in currRoom.Enemies)
                    {
						if (enemy.Enemy != null)
						{
							// Enemies with no health are skipped unless they are NPCs, which
							// always get 1000 health.
							if (enemy.Health > 0 || enemy.IsNpc)
							{
								var model = roomModel.AddEnemy(FromSettings(enemy.Position), enemy.Enemy, enemy.IsNpc ? 1000 : enemy.Health, enemy.IsNpc);
								// Orientation maps to rotation 0 for top, 1 for right, 2 for
								// bottom and 3 for left.
								switch (enemy.Orientation)
								{
									case DangeonSettings.Orientation.Left:
										model.Rotation = 3;
										break;
									case DangeonSettings.Orientation.Top:
										model.Rotation = 0;
										break;
									case DangeonSettings.Orientation.Right:
										model.Rotation = 1;
										break;
									case DangeonSettings.Orientation.Bottom:
										model.Rotation = 2;
										break;
								}
							}
						}
                    }

                    foreach (var item in currRoom.Items)
                    {
                        if (item.Item != null)
                        {
                            if (item.Item is ScrollSettings)
                                roomModel.AddItem(FromSettings(item.Position), item.Item, null, null);
                            else
                                roomModel.AddItem(FromSettings(item.Position), item.Item, Game.Settings.Rarities[Mathf.Min(Game.Settings.Rarities.Length - 1, Mathf.Max(item.Rarity - 1, 0))], item.Skill);
                        }
                    }

                    foreach (var barrel in currRoom.Barrels)
                    {
                        BarrelModel barrelModel = null;

                        // Item barrels place their item on the barrel's tile hidden with IsVisible
                        // false. Item or enemy barrels that lack their content fall back to Empty.
                        switch (barrel.Type)
                        {
                            case BarrelType.Empty:
                                barrelModel = new BarrelModel(BarrelType.Empty);
                                break;
                            case BarrelType.Item:
                                barrelModel = new BarrelModel(BarrelType.Item);
                                if (barrel.Item != null)
                                {
                                    ItemModel itemModel = null;
                                    if (barrel.Item is ScrollSettings)
                                    {
                                        itemModel = roomModel.AddItem(FromSettings(barrel.Position), barrel.Item, null, null);
                                    }
                                    else
                                    {
                                        itemModel = roomModel.AddItem(FromSettings(barrel.Position), barrel.Item, Game.Settings.Rarities[Mathf.Min(Game.Settings.Rarities.Length - 1, Mathf.Max(barrel.Rarity - 1, 0))], barrel.Skill);
                                    }
                                    if (itemModel != null)
                                    {
                                        itemModel.IsVisible = false;
                                    }
                                }
                                else
                                {
                                    barrelModel = new BarrelModel(BarrelType.Empty);
                                }
                                break;
                            case BarrelType.Enemy:
							if (barrel.Enemy != null && barrel.Health > 0)
							{
                                    barrelModel = new BarrelModel(barrel.Enemy, barrel.Health);
                                }
                                else
                                {
                                    barrelModel = new BarrelModel(BarrelType.Empty);
                                }
                                break;
                        }

                        // Authored Hits overwrite whatever health the barrel constructor set.
                        barrelModel.Health = barrel.Hits;
                        roomModel.AddBarrel(FromSettings(barrel.Position), barrelModel);
                    }

                    foreach (var door in currRoom.Doors)
                    {
                        switch (door.Type)
                        {
                            case DoorType.Door:
                                DoorModel doorModel = null;
                                switch (door.Orientation)
                                {
                                    case Orientation.Left:
                                    case Orientation.Right:
                                        // Side-door indices are flipped like y positions and
                                        // clamped to 1..RoomHeight-1. For example, Index 3 gives
                                        // 11 - 3 - 1 = 7.
                                        doorModel = new DoorModel(door.Orientation, Mathf.Min(RoomHeight - 1, Mathf.Max(0 + 1, RoomHeight - door.Index - 1)));
                                        roomModel.AddDoor(doorModel);
                                        break;
                                    default:
                                        doorModel = new DoorModel(door.Orientation, Mathf.Min(RoomWidth - 1, Mathf.Max(0 + 1, door.Index)));
                                        roomModel.AddDoor(doorModel);
                                        break;
                                }
                                // An authored closed door starts locked.
                                if (doorModel != null && door.IsClosed)
                                {
                                    doorModel.IsOpen = false;
                                }
                                break;
                            case DoorType.Exit:
                                roomModel.AddDoor(new DoorModel(FromSettings(door.Position), door.Type));
                                break;
                        }
                    }

                    roomModel.AddTorches();
                }
            }

            // For every ordered pair of rooms, each ordinary door of room1 that faces room2 gets a
            // flipped copy added to room2. Skipped are doors already recorded in usedDoors and
            // doors whose matching tile in room2 already holds a DoorModel. usedDoors records the
            // added copies so they are not flipped back when room2 is later taken as room1.
            List<DoorModel> usedDoors = new List<DoorModel>();

            for (int i = 0; i < roomList.Count; i++)
            {
                for (int j = 0; j < roomList.Count; j++)
                {
                    if (i == j)
                        continue;

                    var room1 = roomList[i];
                    var room2 = roomList[j];

                    foreach (var door in room1.Doors)
                    {
                        if (door.Type == DoorType.Door && !usedDoors.Contains(door))
                        {
                            // A Left door needs room2 one column to the left, meaning room1.x -
                            // room2.x = 1. The other sides follow the same pattern.
                            var posDiff = room1.Position - room2.Position;

                            if (door.Orientation == Orientation.Left)
                            {
                                if (posDiff.x != 1 || posDiff.y != 0)
                                    continue;
                            }
                            else if (door.Orientation == Orientation.Right)
                            {
                                if (posDiff.x != -1 || posDiff.y != 0)
                                    continue;
                            }
                            else if (door.Orientation == Orientation.Top)
                            {
                                if (posDiff.y != 1 || posDiff.x != 0)
                                    continue;
                            }
                            else if (door.Orientation == Orientation.Bottom)
                            {
                                if (posDiff.y != -1 || posDiff.x != 0)
                                    continue;
                            }

                            var flippedDoor = door.CreateFlipped();
                            var posInDoor = DoorModel.GetDoorPoint(flippedDoor, RoomWidth, RoomHeight);

                            bool hasDoor = false;
                            foreach (var item in room2[posInDoor])
                            {
                                if (item is DoorModel)
                                {
                                    hasDoor = true;
                                    break;
                                }
                            }

                            if (hasDoor)
                                continue;

                            room2.AddDoor(flippedDoor);

                            usedDoors.Add(flippedDoor);
                        }
                    }
                }
            }

			// In the editor, a non-zero focus room places the player on its first free tile,
			// scanning column by column from (1,1). If no tile is free, the start falls back to
			// room 0 with the authored start tile.
			int editFocusIndex = 0;
			if (editor)
			{
                editFocusIndex = Mathf.Max(0, Mathf.Min(settings.Rooms.Count - 1, settings.EditFocusIndex));
			}

            if (editFocusIndex != 0)
            {
                bool foundPosition = false;
                for (int i = 1; i < RoomWidth - 1; i++)
                {
                    for (int j = 1; j < RoomHeight - 1; j++)
                    {
                        if (!roomList[editFocusIndex].CheckCollision(Player, new Point(i, j)))
                        {
                            playerPos = new Point(i, j);
                            foundPosition = true;
                            break;
                        }
                    }

                    if (foundPosition)
                        break;
                }

                if (!foundPosition)
                    editFocusIndex = 0;
            }

            currentRoom = roomList[editFocusIndex];
            currentRoom.AddPlayer(player, playerPos);
        }

        // && binds tighter than ||, so scaling runs outside forest levels, or on forest levels
        // only for a Warrior past level 1 or an Archer past level 6. Complexity 1 scales health to
        // 80% (floor, minimum 1) and complexity 3 to 120% (ceil), so 7 becomes 5 or 9. Any other
        // complexity leaves health as it is.
        if (Type != DangeonType.Forest || (Level > 1 && Game.Model.CurrentHero.HeroSettings == Game.Settings.Warrior || Level > 6 && Game.Model.CurrentHero.HeroSettings == Game.Settings.Archer))
        {
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    var room = rooms[i, j];
                    if (room != null)
                    {
                        foreach (var barrel in room.Barrels)
                        {
                            if (Game.Model.Complexity == 1)
                            {
                                barrel.Health = Mathf.Max(1, Mathf.FloorToInt(barrel.Health * 0.8f));
                            }
                            else if (Game.Model.Complexity == 3)
                            {
                                barrel.Health = Mathf.CeilToInt(barrel.Health * 1.2f);
                            }
                        }

                        foreach (var enemy in room.Enemies)
                        {
                            if (Game.Model.Complexity == 1)
                            {
                                enemy.Health = Mathf.Max(1, Mathf.FloorToInt(enemy.Health * 0.8f));
                            }
                            else if (Game.Model.Complexity == 3)
                            {
                                enemy.Health = Mathf.CeilToInt(enemy.Health * 1.2f);
                            }
                            // Enemy maximum health is reset to the scaled value. Barrels get no
                            // separate maximum.
                            enemy.HealthMaximum = enemy.Health;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Collects the rooms behind each side door of a room. It follows each branch's NextDoor chain
    /// to its end and recurses into side doors found along the way. A room whose OtherDoors is null
    /// adds nothing.
    /// </summary>
    void AddKeyRooms(RoomModel room, List<RoomModel> keyRooms)
    {
        if (room.OtherDoors == null)
            return;

        foreach (var door in room.OtherDoors)
        {
            var point = DoorModel.GetNextRoom(door, room.Position);
            var nextRoom = rooms[point.x, point.y];

            while (true)
            {
                keyRooms.Add(nextRoom);
                AddKeyRooms(nextRoom, keyRooms);
                
                if (nextRoom.NextDoor == null)
                    break;
                else
                {
                    var p = DoorModel.GetNextRoom(nextRoom.NextDoor, nextRoom.Position);
                    nextRoom = rooms[p.x, p.y];
                }
            }
        }
    }

    /// <summary>
    /// Fills the cache one block of ten levels at a time. Each block shares itemsBy10 items, capped
    /// at maximum*10 so the filling loop can end. Every level first gets minimum items, and the
    /// rest are added one at a time to random levels still below maximum. For example, 15 items
    /// with minimum 1 gives each level 1, with 5 scattered. If the total is below 10*minimum, every
    /// level simply gets minimum.
    /// </summary>
    int GetItemsCount(ref List<int> items, int level, int itemsBy10, int minimum, int maximum)
    {
        if (items == null)
            items = new List<int>();

        level -= 1;
        while (level >= items.Count)
        {
            itemsBy10 = Math.Min(itemsBy10, maximum * 10);
            int itemsCount = itemsBy10;

            int[] itemsPer10 = new int[10];
            for (int i = 0; i < itemsPer10.Length; i++)
            {
                itemsPer10[i] = minimum;
                itemsCount -= itemsPer10[i];
            }

            while (itemsCount > 0)
            {
                int nextRand = Utils.Random.Next(0, itemsPer10.Length);
                if (itemsPer10[nextRand] < maximum)
                {
                    itemsPer10[nextRand]++;
                    itemsCount--;
                }
            }

            items.AddRange(itemsPer10);
        }

        return items[level];
    }

    public static ItemSettings GenerateScroll(int level)
    {
		return GetScroll(Game.Settings.Room.ScrollChances, level);
    }

    /// <summary>
    /// Weighted pick over cumulative weights. For a Warrior, scrolls whose MinimumLevel is above
    /// the level get weight 0, while other heroes can get any scroll. For example, weights 3,
    /// excluded, 2 give bounds [3, 3, 5]: rolls 0..2 pick the first scroll and rolls 3..4 the
    /// third.
    /// </summary>
    static ScrollSettings GetScroll(ScrollChanceSettings[] scrollChancesSettings, int level)
    {
        int maxValue = 0;

        var progressArray = new int[scrollChancesSettings.Length];

        for (int i = 0; i < scrollChancesSettings.Length; i++)
        {
			if (level >= scrollChancesSettings[i].Type.MinimumLevel || Game.Model.CurrentHero.HeroSettings != Game.Settings.Warrior)
                maxValue += scrollChancesSettings[i].Value;
            
            progressArray[i] = maxValue;
        }

        int randValue = Utils.Random.Next(0, maxValue);

        for (int i = 0; i < progressArray.Length; i++)
        {
            if (randValue < progressArray[i])
                return scrollChancesSettings[i].Type;
        }

        return null;
    }

    public ItemSettings GenerateItem(ItemChanceSettings[] itemChanceSettings)
    {
        return itemChances.GetNext(itemChanceSettings);
    }

    /// <summary>
    /// Uses this level's rarity picker and Complexity, with quality -1.
    /// </summary>
    public RaritySettings GenerateRarity(ItemSettings itemSettings)
    {
        return rarityChances.GetNext(itemSettings, Game.Settings.Room.RarityChances, Complexity, -1);
    }
    
    /// <summary>
    /// A null itemChances means a scroll is picked by dangeonLevel. Otherwise an item and a rarity
    /// are picked, and a null rarity discards the item so null is returned. For a shop, quality is
    /// the highest index from 1 up whose threshold is at most the hero level, stopping at the first
    /// miss; the last index is taken whenever the scan reaches it. For example, thresholds [0, 1,
    /// 5, 10] give quality 1 at level 3 and quality 3 at level 6.
    /// </summary>
    public static ItemModel GenerateItem(ItemChancesList itemChances, ItemChanceSettings[] itemChanceSettings, RarityChancesList rarityChances, RarityChanceSettings[] rarityChancesSettings, ScrollChanceSettings[] scrollChancesSettings, int complexity, int dangeonLevel, bool forShop, bool addStrength)
    {
        ItemSettings itemSettings = null;
        RaritySettings raritySettings = null;
        if (itemChances != null)
        {
            itemSettings = itemChances.GetNext(itemChanceSettings);
            int quality = -1;
            if (forShop)
            {
                int level = Game.Model.CurrentHero.Level;

                quality = 1;

                for (int i = 1; i < itemSettings.AviableRaritiesFromLevel.Count; i++)
                {
                    if (itemSettings.AviableRaritiesFromLevel[i] <= level || i == itemSettings.AviableRaritiesFromLevel.Count - 1)
                    {
                        quality = i;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            raritySettings = rarityChances.GetNext(itemSettings, rarityChancesSettings, complexity, quality);

            if (raritySettings == null)
            {
                itemSettings = null;
            }
        }
        else
        {
            itemSettings = GetScroll(scrollChancesSettings, dangeonLevel);
        }
        
        if (itemSettings != null)
        {
            return new ItemModel(itemSettings, raritySettings, null, addStrength);
        }

        return null;
    }

    void GenerateItems()
    {
        int itemCount = GetItemsCount(ref itemsCountList, level, Game.Settings.Room.ItemsBy10Levels, 1, Game.Settings.Room.ItemsBy10Levels);
        // Next(-1, 2) yields -1, 0 or 1, so complexity 1 can produce no scrolls at all.
        int scrollCount = Complexity + Utils.Random.Next(-1, 2);

        List<RoomModel> beginRooms = new List<RoomModel>();
        List<RoomModel> endRooms = new List<RoomModel>();

        // Rooms flagged -1 lie on the main path. All others are branch rooms.
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                if (rooms[i, j] != null)
                {
                    if (rooms[i, j].Flag == -1)
                    {
                        beginRooms.Add(rooms[i, j]);
                    }
                    else
                    {
                        endRooms.Add(rooms[i, j]);
                    }
                }
            }
        }

        // Items and scrolls go to random branch rooms when there are any, and to main-path rooms
        // only when there are none.
        for (int i = 0; i < itemCount; i++)
        {
            if (endRooms.Count > 0)
                endRooms[Utils.Random.Next(0, endRooms.Count)].AddItem(itemChances, rarityChances, complexity, level);
            else if (beginRooms.Count > 0)
                beginRooms[Utils.Random.Next(0, beginRooms.Count)].AddItem(itemChances, rarityChances, complexity, level);
        }

        for (int i = 0; i < scrollCount; i++)
        {
            if (endRooms.Count > 0)
                endRooms[Utils.Random.Next(0, endRooms.Count)].AddItem(null, null, -1, level);
            else if (beginRooms.Count > 0)
                beginRooms[Utils.Random.Next(0, beginRooms.Count)].AddItem(null, null, -1, level);
        }
    }

    /// <summary>
    /// Walks the main path from the start room along NextDoor links. At each step it adds the
    /// branch rooms reachable from the current room to a growing pool. With 49% chance (rolls
    /// 51..99), it locks the current room's NextDoor and puts a key in a room from the pool. That
    /// room is removed from the pool, so it holds at most one key. Keys therefore always lie in
    /// branches opening before the door they unlock.
    /// </summary>
    void GenerateKeys()
    {
        var room = currentRoom;

        List<RoomModel> keyRooms = new List<RoomModel>();

        while (room.NextDoor != null)
        {
            AddKeyRooms(room, keyRooms);

            if (keyRooms.Count > 0 && Utils.Random.Next(100) > 50)
            {
                room.NextDoor.IsOpen = false;

                int index = Utils.Random.Next(0, keyRooms.Count);
                keyRooms[index].AddKey();
                keyRooms.RemoveAt(index);
            }

            var p = DoorModel.GetNextRoom(room.NextDoor, room.Position);
            room = rooms[p.x, p.y];
        }
    }

    void GenerateBarrels()
    {
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                var room = rooms[i, j];
                if (room != null)
                {
                    room.GenerateBarrels();
                }
            }
        }
    }

    /// <summary>
    /// Returns the current parameters, then updates the state for the next room. With
    /// wallsGenerateRoomsChance percent, the count returns to the base and the chance to 0.
    /// Otherwise the chance rises by WallsGenerateRoomsChanceIncrease and the count by one. The
    /// first call loads the base count from settings.
    /// </summary>
    public WallsGenerateParams GetNextWallsGenerateParams()
    {
        if (wallsGenerateRoomsCount < 0)
        {
            wallsGenerateRoomsCount = Game.Settings.Room.WallsGenerateBaseRooms;
        }
        WallsGenerateParams p = new WallsGenerateParams(wallsGenerateRoomsCount, wallsGenerateWallsPercent);
        if (Utils.Random.Next(100) < wallsGenerateRoomsChance)
        {
            wallsGenerateRoomsChance = 0;
            wallsGenerateRoomsCount = Game.Settings.Room.WallsGenerateBaseRooms;
        }
        else
        {
            wallsGenerateRoomsChance += Game.Settings.Room.WallsGenerateRoomsChanceIncrease;
            wallsGenerateRoomsCount++;
        }
        return p;
    }

    /// <summary>
    /// Uses room-grid coordinates and returns null for cells without a room.
    /// </summary>
    public RoomModel this[int x, int y]
    {
        get
        {
            return rooms[x, y];
        }
    }

    public PlayerModel Player
    {
        get
        {
            return player;
        }
    }

    public RoomModel CurrentRoom
    {
        get
        {
            return currentRoom;
        }
        set
        {
            currentRoom = value;
        }
    }

    public int Width
    {
        get
        {
            return width;
        }
    }

    public int Height
    {
        get
        {
            return height;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        // Raising the level also raises maximumLevel. Lowering it leaves maximumLevel unchanged.
        set
        {
            level = value;
            maximumLevel = Mathf.Max(level, maximumLevel);
        }
    }

    public int MaximumLevel
    {
        get
        {
            // Resyncs with level on every read, so the value never falls below the current level
            // even after a lower value is set.
            maximumLevel = Mathf.Max(level, maximumLevel);
            return maximumLevel;
        }
        set
        {
            maximumLevel = value;
        }
    }

    public int FailedCount
    {
        get
        {
            return failedCount;
        }
        set
        {
            failedCount = value;
        }
    }

    public int Complexity
    {
        get { return complexity; }
    }

    public DangeonType Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }

    /// <summary>
    /// Exposes the walls counters so they can be saved and restored. The chance value is not
    /// included.
    /// </summary>
    public WallsGenerateParams WallsGenerateParams
    {
        get
        {
            return new WallsGenerateParams(wallsGenerateRoomsCount, wallsGenerateWallsPercent);
        }
        set
        {
            wallsGenerateRoomsCount = value.RoomsCount;
            wallsGenerateWallsPercent = value.WallsPercent;
        }
    }

    public int TurnsAdd
    {
        get
        {
            return turnsAdd;
        }
        set
        {
            turnsAdd = value;
        }
    }

    public int TurnsPassed
    {
        get
        {
            return turnsPassed;
        }
        set
        {
            turnsPassed = value;
        }
    }

    public int BeginTurnsAdd
    {
        get
        {
            return beginTurnsAdd;
        }
        set
        {
            beginTurnsAdd = value;
        }
    }

    public int BeginTurnsPassed
    {
        get
        {
            return beginTurnsPassed;
        }
        set
        {
            beginTurnsPassed = value;
        }
    }

    public bool IsTeleportOpen
    {
        get
        {
            return isTeleportOpen;
        }
        set
        {
            isTeleportOpen = value;
        }
    }
}

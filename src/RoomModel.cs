/*
 * Saved model of one dungeon room: its grid position and size, the walls built by
 * RoomConstructor, floor tiles, doors, torches, enemies, items, barrels, skulls and the player.
 * Every gameplay object is also kept in a per-cell list served by the indexers, which the
 * collision, line-of-sight and placement helpers read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RoomModel : BaseModel
{
	private Point position;
	private int width = DangeonModel.RoomWidth;
	private int height = DangeonModel.RoomHeight;
	private int flag;

	private List<DangeonObjectModel>[,] cells;
	private List<WallModel> walls = new List<WallModel>();
	private List<GroundModel> grounds = new List<GroundModel>();
	private List<DoorModel> doors = new List<DoorModel>();
	private List<TorchModel> torches = new List<TorchModel>();
	private List<UnitModel> enemies = new List<UnitModel>();
	private List<ItemModel> items = new List<ItemModel>();
	private List<BarrelModel> barrels = new List<BarrelModel>();
	private List<SkullModel> skulls = new List<SkullModel>();
	private PlayerModel player;
	private DoorModel nextDoor;
	private List<DoorModel> otherDoors;

	public RoomModel(Point position, DoorModel firstDoor, WallsGenerateParams p)
		: this(position, firstDoor, p, null)
	{
	}

	public RoomModel(Point position, DoorModel firstDoor, WallsGenerateParams p, DangeonSettings.RoomSettings settings)
	{
		this.position = position;
		cells = new List<DangeonObjectModel>[width, height];
		for (int i = 0; i < width; i++)
			for (int j = 0; j < height; j++)
				cells[i, j] = new List<DangeonObjectModel>();

		var map = new RoomConstructor(width, height, p.RoomsCount, p.WallsPercent, firstDoor, settings);
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				var ground = new GroundModel();
				Place(ground, new Point(i, j));
				grounds.Add(ground);
				if (map[i, j] == 1)
				{
					var wall = new WallModel(WallType.Normal);
					if (settings != null)
					{
						foreach (var w in settings.Walls)
						{
							if ((int)w.Position.x == i && height - (int)w.Position.y - 1 == j)
								wall.SettingsType = w.Type;
						}
					}
					Place(wall, new Point(i, j));
					walls.Add(wall);
					cells[i, j].Add(wall);
				}
			}
		}

		if (firstDoor != null)
			AddDoor(firstDoor);
		else
			UpdateView();
	}

	private static void Place(DangeonObjectModel obj, Point pos)
	{
		((Internal.IDangeonObjectModel)obj).SetPosition(pos);
	}

	private bool IsInside(Point p)
	{
		return p.x >= 0 && p.y >= 0 && p.x < width && p.y < height;
	}

	private void AddObject(DangeonObjectModel obj, Point pos)
	{
		Place(obj, pos);
		if (IsInside(pos))
			cells[pos.x, pos.y].Add(obj);
	}

	/// <summary>
	/// Sets wall kinds and floor view indices from the wall layout; cells outside count as walls.
	/// </summary>
	private void UpdateView()
	{
		foreach (var wall in walls.ToArray())
		{
			var p = wall.Position;
			bool front = !CheckWalls(new Point(p.x, p.y + 1));
			bool back = !CheckWalls(new Point(p.x, p.y - 1));
			bool left = !CheckWalls(new Point(p.x - 1, p.y));
			bool right = !CheckWalls(new Point(p.x + 1, p.y));
			WallType type = WallType.Normal;
			if (front && back && left && right) type = WallType.One;
			else if (front && back) type = WallType.Line;
			else if (front) type = WallType.Side;
			if (wall.Type != type)
			{
				// The wall kind is fixed at creation, so a changed kind gets a fresh wall.
				var newWall = new WallModel(type) { SettingsType = wall.SettingsType };
				Place(newWall, p);
				walls[walls.IndexOf(wall)] = newWall;
				var cell = cells[p.x, p.y];
				cell[cell.IndexOf(wall)] = newWall;
			}
		}
		foreach (var ground in grounds)
		{
			var p = ground.Position;
			if (CheckWalls(p)) { ground.ViewIndex = 11; continue; }
			bool l = CheckWalls(new Point(p.x - 1, p.y));
			bool r = CheckWalls(new Point(p.x + 1, p.y));
			bool t = CheckWalls(new Point(p.x, p.y - 1));
			bool b = CheckWalls(new Point(p.x, p.y + 1));
			int n = (l ? 1 : 0) + (r ? 1 : 0) + (t ? 1 : 0) + (b ? 1 : 0);
			int v = 0;
			if (n >= 3) v = 11;
			else if (n == 1) v = l ? 1 : r ? 2 : t ? 3 : 4;
			else if (n == 2)
			{
				if (l && r) v = 9;
				else if (t && b) v = 10;
				else if (l && t) v = 5;
				else if (r && t) v = 6;
				else if (l && b) v = 7;
				else v = 8;
			}
			ground.ViewIndex = v;
		}
	}

	public IEnumerable<DangeonObjectModel> this[int x, int y]
	{
		get { return this[new Point(x, y)]; }
	}

	public IEnumerable<DangeonObjectModel> this[Point p]
	{
		get
		{
			if (!IsInside(p)) return new List<DangeonObjectModel>();
			return new List<DangeonObjectModel>(cells[p.x, p.y]);
		}
	}

	/// <summary>
	/// True outside the room or on a cell holding a wall.
	/// </summary>
	public bool CheckWalls(Point p)
	{
		if (!IsInside(p)) return true;
		foreach (var o in cells[p.x, p.y])
			if (o.IsWall) return true;
		return false;
	}

	/// <summary>
	/// Walls, obstacles and (unless ignoreUnits) live units block; doors block everything except
	/// the player, who walks up to a locked door to open it with a key. obj itself is skipped, and
	/// cells outside always collide.
	/// </summary>
	public bool CheckCollision(DangeonObjectModel obj, Point pos, bool ignoreUnits = false)
	{
		if (!IsInside(pos)) return true;
		foreach (var o in cells[pos.x, pos.y])
		{
			if (o == obj) continue;
			if (o.IsWall || o.IsObstacle) return true;
			if (!ignoreUnits && o.IsUnit) return true;
			var door = o as DoorModel;
			if (door != null && !(obj != null && obj.IsPlayer)) return true;
		}
		return false;
	}

	/// <summary>
	/// Cells in one row or column with no bullet collision between them.
	/// </summary>
	public bool IsLineOfSight(Point from, Point to)
	{
		if (from.x != to.x && from.y != to.y) return false;
		var step = new Point(Math.Sign(to.x - from.x), Math.Sign(to.y - from.y));
		for (var p = from + step; p != to; p = p + step)
			if (CheckCollision(BulletModel.Empty, p, false)) return false;
		return true;
	}

	public void MoveObject(DangeonObjectModel obj, Point pos)
	{
		if (IsInside(obj.Position))
			cells[obj.Position.x, obj.Position.y].Remove(obj);
		AddObject(obj, pos);
	}

	public void AddPlayer(PlayerModel player, Point pos)
	{
		this.player = player;
		AddObject(player, pos);
	}

	public void RemovePlayer()
	{
		if (player != null && IsInside(player.Position))
			cells[player.Position.x, player.Position.y].Remove(player);
		player = null;
	}

	/// <summary>
	/// Places the door on its edge cell (or its own position), replacing the wall there.
	/// </summary>
	public void AddDoor(DoorModel door)
	{
		var p = DoorModel.GetDoorPoint(door, width, height);
		if (IsInside(p))
		{
			foreach (var o in cells[p.x, p.y].ToArray())
			{
				var wall = o as WallModel;
				if (wall != null) { cells[p.x, p.y].Remove(wall); walls.Remove(wall); }
			}
		}
		doors.Add(door);
		AddObject(door, p);
		UpdateView();
	}

	/// <summary>
	/// Adds a door toward the neighbouring room at roomPos, at a random edge index whose inner cell
	/// is open. isNext makes it the room's NextDoor, otherwise it joins OtherDoors.
	/// </summary>
	public DoorModel AddDoor(Point roomPos, bool isNext = true)
	{
		var d = roomPos - position;
		Orientation o = d.x < 0 ? Orientation.Left : d.x > 0 ? Orientation.Right : d.y < 0 ? Orientation.Top : Orientation.Bottom;
		int length = (o == Orientation.Left || o == Orientation.Right) ? height : width;
		var candidates = new List<int>();
		for (int i = 1; i < length - 1; i++)
		{
			var test = new DoorModel(o, i);
			if (!CheckWalls(DoorModel.GetAccessPoint(test, width, height)))
			{
				bool hasDoor = false;
				foreach (var x in this[DoorModel.GetDoorPoint(test, width, height)])
					if (x is DoorModel) hasDoor = true;
				if (!hasDoor) candidates.Add(i);
			}
		}
		var door = new DoorModel(o, candidates[Utils.Random.Next(0, candidates.Count)]);
		AddDoor(door);
		if (isNext)
			nextDoor = door;
		else
		{
			if (otherDoors == null) otherDoors = new List<DoorModel>();
			otherDoors.Add(door);
		}
		return door;
	}

	/// <summary>
	/// One torch per side, on a random edge wall whose inner neighbour is open.
	/// </summary>
	public void AddTorches()
	{
		AddTorch(TorchOrientation.Top, p => new Point(p, 0), new Point(0, 1), width);
		AddTorch(TorchOrientation.Bottom, p => new Point(p, height - 1), new Point(0, -1), width);
		AddTorch(TorchOrientation.Left, p => new Point(0, p), new Point(1, 0), height);
		AddTorch(TorchOrientation.Right, p => new Point(width - 1, p), new Point(-1, 0), height);
	}

	private void AddTorch(TorchOrientation orientation, Func<int, Point> edge, Point inward, int length)
	{
		var candidates = new List<Point>();
		for (int i = 1; i < length - 1; i++)
		{
			var p = edge(i);
			if (CheckWalls(p) && !CheckWalls(p + inward)) candidates.Add(p);
		}
		if (candidates.Count == 0) return;
		var torch = new TorchModel(orientation);
		Place(torch, candidates[Utils.Random.Next(0, candidates.Count)]);
		torches.Add(torch);
	}

	private static UnitSettings GetRandomEnemy()
	{
		var list = new List<UnitSettings>();
		foreach (var unit in Game.Settings.Enemies)
			if (unit.MinimumComplexity <= Game.Dangeon.Model.Complexity) list.Add(unit);
		if (list.Count == 0) return null;
		return list[Utils.Random.Next(0, list.Count)];
	}

	public UnitModel AddEnemy(Point pos, UnitSettings unit, int health, bool isNpc)
	{
		var model = new UnitModel(unit, isNpc, false);
		model.Health = health;
		model.HealthMaximum = health;
		enemies.Add(model);
		AddObject(model, pos);
		return model;
	}

	public UnitModel AddEnemy(Point pos)
	{
		var unit = GetRandomEnemy();
		return AddEnemy(pos, unit, unit.Health, false);
	}

	/// <summary>
	/// Null when no enemy point is free.
	/// </summary>
	public UnitModel AddEnemy(UnitSettings unit)
	{
		var points = GetEnemyPoints();
		if (points.Count == 0) return null;
		return AddEnemy(points[Utils.Random.Next(0, points.Count)], unit, unit.Health, false);
	}

	/// <summary>
	/// About Complexity enemies, one more or one less with ChangeMonstersQuantitChance.
	/// </summary>
	public void GenerateEnemies()
	{
		int count = Game.Dangeon.Model.Complexity;
		if (Utils.Random.Next(100) < Game.Settings.Room.ChangeMonstersQuantitChance)
			count += Utils.Random.Next(0, 2) == 0 ? -1 : 1;
		for (int i = 0; i < count; i++)
		{
			var unit = GetRandomEnemy();
			if (unit == null || AddEnemy(unit) == null) break;
		}
	}

	private bool IsNearDoor(Point p)
	{
		foreach (var door in doors)
		{
			if (door.Position == p) return true;
			if (door.Orientation != Orientation.Unknown && DoorModel.GetAccessPoint(door, width, height) == p) return true;
		}
		return false;
	}

	/// <summary>
	/// Free cells for an enemy: no collision, not at a door, and not next to the player.
	/// </summary>
	public List<Point> GetEnemyPoints()
	{
		var result = new List<Point>();
		for (int i = 0; i < width; i++)
			for (int j = 0; j < height; j++)
			{
				var p = new Point(i, j);
				if (CheckCollision(null, p, false) || IsNearDoor(p)) continue;
				if (player != null && Math.Abs(player.Position.x - i) + Math.Abs(player.Position.y - j) <= 1) continue;
				result.Add(p);
			}
		return result;
	}

	private int CountAreas(Point? blocked)
	{
		var seen = new bool[width, height];
		int areas = 0;
		for (int i = 0; i < width; i++)
			for (int j = 0; j < height; j++)
			{
				var s = new Point(i, j);
				if (seen[i, j] || s == blocked || CheckCollision(null, s, true)) continue;
				areas++;
				var stack = new Stack<Point>();
				stack.Push(s);
				seen[i, j] = true;
				while (stack.Count > 0)
				{
					var c = stack.Pop();
					foreach (var d in new[] { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) })
					{
						var n = c + d;
						if (!IsInside(n) || seen[n.x, n.y] || n == blocked || CheckCollision(null, n, true)) continue;
						seen[n.x, n.y] = true;
						stack.Push(n);
					}
				}
			}
		return areas;
	}

	/// <summary>
	/// Free cells for items and barrels: no collision, item, skull or door, not the player's cell,
	/// and an obstacle there would not split the open area.
	/// </summary>
	public List<Point> GetGeneratePoints()
	{
		var result = new List<Point>();
		int areas = CountAreas(null);
		for (int i = 0; i < width; i++)
			for (int j = 0; j < height; j++)
			{
				var p = new Point(i, j);
				if (CheckCollision(null, p, false) || IsNearDoor(p)) continue;
				bool busy = false;
				foreach (var o in cells[i, j])
					if (o.IsItem || o is SkullModel) busy = true;
				if (busy) continue;
				if (CountAreas(p) > areas) continue;
				result.Add(p);
			}
		return result;
	}

	public ItemModel AddItem(ItemModel item, Point pos)
	{
		items.Add(item);
		AddObject(item, pos);
		return item;
	}

	public ItemModel AddItem(Point pos, ItemSettings itemSettings, RaritySettings rarity, SkillSettings skill)
	{
		return AddItem(new ItemModel(itemSettings, rarity, skill), pos);
	}

	/// <summary>
	/// Generates an item (a scroll when itemChances is null) on a random generate point; with
	/// HideItemChance it is hidden in an item barrel.
	/// </summary>
	public ItemModel AddItem(ItemChancesList itemChances, RarityChancesList rarityChances, int complexity, int level)
	{
		var points = GetGeneratePoints();
		if (points.Count == 0) return null;
		var item = DangeonModel.GenerateItem(itemChances, itemChances != null ? Game.Model.CurrentHero.HeroSettings.ItemChances : null, rarityChances, Game.Settings.Room.RarityChances, Game.Settings.Room.ScrollChances, complexity, level, false, false);
		if (item == null) return null;
		var pos = points[Utils.Random.Next(0, points.Count)];
		AddItem(item, pos);
		if (Utils.Random.Next(100) < Game.Settings.Room.HideItemChance)
		{
			item.IsVisible = false;
			AddBarrel(pos, new BarrelModel(BarrelType.Item));
		}
		return item;
	}

	public ItemModel AddKey()
	{
		var points = GetGeneratePoints();
		if (points.Count == 0) return null;
		return AddItem(points[Utils.Random.Next(0, points.Count)], Game.Settings.Items.Key, null, null);
	}

	public void AddBarrel(Point pos, BarrelModel barrel)
	{
		barrels.Add(barrel);
		AddObject(barrel, pos);
	}

	/// <summary>
	/// Up to BarrelBox barrels, each holding a monster with BoxedMonsterChance.
	/// </summary>
	public void GenerateBarrels()
	{
		int count = Utils.Random.Next(0, Game.Settings.Room.BarrelBox + 1);
		for (int i = 0; i < count; i++)
		{
			var points = GetGeneratePoints();
			if (points.Count == 0) break;
			var type = Utils.Random.Next(100) < Game.Settings.Room.BoxedMonsterChance ? BarrelType.Enemy : BarrelType.Empty;
			AddBarrel(points[Utils.Random.Next(0, points.Count)], new BarrelModel(type));
		}
	}

	public SkullModel AddSkull(Point pos)
	{
		var skull = new SkullModel();
		skulls.Add(skull);
		AddObject(skull, pos);
		return skull;
	}

	public Point Position { get { return position; } }
	public int Width { get { return width; } }
	public int Height { get { return height; } }
	public int Flag { get { return flag; } set { flag = value; } }
	public PlayerModel Player { get { return player; } }
	public DoorModel NextDoor { get { return nextDoor; } }
	public List<DoorModel> OtherDoors { get { return otherDoors; } }
	public List<WallModel> Walls { get { return walls; } }
	public List<GroundModel> Grounds { get { return grounds; } }
	public List<DoorModel> Doors { get { return doors; } }
	public List<TorchModel> Torches { get { return torches; } }
	public List<UnitModel> Enemies { get { return enemies; } }
	public List<ItemModel> Items { get { return items; } }
	public List<BarrelModel> Barrels { get { return barrels; } }
	public List<SkullModel> Skulls { get { return skulls; } }
}

/*
 * Drives the hero during a dungeon turn: UpdateMoves rebuilds four grids for the current room, and
 * the highlight, path, rage and attack methods then read them. GenerateMoveMap floods a step-count
 * grid for the hero while replaying each live enemy's reach round by round. This flags cells
 * enemies could strike and records each attack target with the cell it is struck from. GetPath
 * walks that grid back to the hero, and Action either moves the hero or hands the point to an
 * active scroll. The combat overrides apply rage, crits, skill rolls and stone skin, and wear down
 * equipment through ChangeStrength.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : UnitController
{
	private readonly Player view;

	/// <summary>
	/// True while the hero has armed rage. The next non-scroll attack adds RageAttack and clears
	/// it; while set it also blocks crits and limits highlighting to immediate attack cells.
	/// </summary>
	private bool rageMode;
    /// <summary>
    /// Set by GenerateMoveMap when at least one cell came out as an immediate attack target (-3).
    /// DoPrepareRage refuses to enter rage without one.
    /// </summary>
    private bool hasRageTurns;

	/// <summary>
	/// Scroll state is set together by SetAction and cleared together by ResetAction. While
	/// scrollAction is non-null, Action, Hilight and CanFire defer to it instead of normal
	/// movement.
	/// </summary>
	private ItemModel scrollItem;
	private ScrollAction scrollAction;
    private ScrollSettings scrollSettings;

	/// <summary>
	/// Per-cell result of GenerateMoveMap. 1..999 is the step count at which the hero reaches the
	/// cell, with 1 being the hero's own cell. 1000 and above is such a count plus 1000, for a cell
	/// an enemy can strike. -3 is an attack target available now, -1000 is a reachable NPC, and 0
	/// is anything else.
	/// </summary>
	private int[,] moveMap;
    /// <summary>
    /// For an attack target, the cell the hero strikes it from; GetPath jumps through it when it
    /// meets a negative value.
    /// </summary>
    private Point[,] attackPoints; 
	private bool[,] attackMap;

   /// <summary>
   /// lineMap marks the first blocking cell in each straight line from the hero, enemiesMap marks
   /// live hostile enemies, and freeMap marks empty cells the hero could stand on. Each is rebuilt
   /// by UpdateMoves and read by its matching Hilight method.
   /// </summary>
   private bool[,] lineMap;
    private bool[,] enemiesMap;
    private bool[,] freeMap;
 
	public PlayerController(Player view) : base(view)
	{
		
		this.view = view;
	}

	private PlayerModel Model {
		get { return this.view.Model; }
	}

    /// <summary>
    /// Casts a ray from (i, j) one cell at a time in direction (stepI, stepJ). For the hero
    /// (enemyIndex 0) it turns enemy-reach cells (-1) and barrels (-2) on layer 0 into attack
    /// targets and records the origin. For an enemy it tags hero cells reached at the hero's
    /// current step count as threatened. Without a ranged attack the ray stops after the first
    /// cell.
    /// </summary>
    private void SimulateAttack(RoomModel room, int[,,] enemyPos, int[] steps, UnitModel e, int enemyIndex, DangeonObjectModel obj, int i, int j, int stepI, int stepJ)
    {
        // prev stays at the starting cell for the whole ray, so every target found along it maps
        // back to the same origin in attackPoints.
        Point prev = new Point(i, j);
        int dist = 0;
        while (true)
        {
            dist++;
            i += stepI;
            j += stepJ;

            if (i < 0 || j < 0 || i >= room.Width || j >= room.Height) break;
           
            if (enemyIndex == 0)
            {
                if (enemyPos[0, i, j] < 0)
                {
                    // A barrel becomes a target only when directly adjacent to the origin, so bows
                    // never aim at a barrel further down the line.
                    if (enemyPos[0, i, j] == -2)
                    {
                        if (dist == 1)
                        {
                            enemyPos[0, i, j] = 20000;
                        }
                    }
                    else
                    {
                        // A target seen from the first frontier, which is only the hero's own
                        // cell, becomes 20000 and is attackable this turn. One seen from a later
                        // step becomes 30000, which GenerateMoveMap discards.
                        if (steps[0] == 1)
                        {
                            enemyPos[0, i, j] = 20000;
                        }
                        else
                        {
                            enemyPos[0, i, j] = 30000;
                        }
                    }
                    attackPoints[i, j] = prev;
                    // A ranged ray stops on a colliding cell. The first step calls the collision
                    // check with false, later steps with true.
                    if (e.IsFire)
                    {
                        if (steps[0] == 1)
                        {
                            if (room.CheckCollision(BulletModel.Empty, new Point(i, j), false)) break;
                        }
                        else
                        {
                            if (room.CheckCollision(BulletModel.Empty, new Point(i, j), true)) break;
                        }
                    }
                }
            }
            else
            {
                // Only cells the hero reaches at exactly the current hero step count are tagged,
                // so the threat matches the timing of the hero's move. Adding 1000 also lifts the
                // value out of the range SimulateGo overwrites.
                if (enemyPos[0, i, j] == steps[0])
                {
                    enemyPos[0, i, j] += 1000;
                    if (!e.IsFire) break;
                }
            }
            // Any ray continues only for a ranged unit and only through cells with no collision;
            // melee rays end here after a single cell.
            if (!(e.IsFire && !room.CheckCollision(BulletModel.Empty, new Point(i, j), true))) break;
            // The hero's ray also needs arrows left and at least one bow with strength, the same
            // test CanFire applies.
            if (enemyIndex == 0 && e.IsFire)
            {
                if (Game.Model.CurrentHero.BowsValue <= 0) break;
                bool stopped = false;
                foreach (ItemModel item in Game.Model.CurrentHero.HeroItems)
                {
                    if (item.ItemSettings == Game.Settings.Items.Bow && item.Strength > 0)
                    {
                        stopped = true;
                    }
                }
                if (!stopped) break;
            }
        }
    }

	/// <summary>
	/// Tries to place unit enemyIndex at (i, j) with step count steps + add, and returns 1 when the
	/// cell was written, else 0. A cell is taken when it is unvisited or negative, or when it holds
	/// a larger plain count, meaning a shorter route was found. A ranged enemy may always take it.
	/// </summary>
	private int SimulateGo(RoomModel room, int[,,] enemyPos, int[] steps, UnitModel e, int enemyIndex, DangeonObjectModel obj, int i, int j, int add)
    {
		if (i < 0 || j < 0 || i >= room.Width || j >= room.Height)
        {
			return 0;
		}


		if (enemyPos[enemyIndex, i, j] <= 0 || (enemyPos[enemyIndex, i, j] > (steps[enemyIndex] + add) && enemyPos[enemyIndex, i, j] < 1000) || (enemyIndex != 0 && e.IsFire))
        {
			if (!room.CheckCollision(obj, new Point(i, j), true))
            {
				// The hero never walks into an enemy-reach or barrel cell; those keep their
				// negative markers so SimulateAttack can still target them.
				if (enemyIndex == 0 && enemyPos[enemyIndex, i, j] < 0)
                {
					return 0;
				}
				enemyPos[enemyIndex, i, j] = (steps[enemyIndex] + add);

				return 1;
			}
        }
        return 0;
	}

	/// <summary>
	/// Plays one turn of unit enemyIndex. For each of its StepsPerTurn moves, it fires attack rays
	/// from every frontier cell (value equal to steps), expands that frontier, then advances steps.
	/// Returns how many cells were written, which GenerateMoveMap uses to stop once the hero can
	/// get no further.
	/// </summary>
	private int SimulateGo(RoomModel room, int[,,] enemyPos, int[] steps, int[] knockouts, bool[] deaths, int enemyIndex, DangeonObjectModel obj) {
        // Before the hero moves, every cell an enemy layer has reached so far, and the hero has
        // not visited, becomes -1. SimulateGo treats such a cell as blocked and SimulateAttack as
        // a target.
        if (enemyIndex == 0)
        {
            for (int i = 1; i <= room.Enemies.Count; i++)
            {
                for (int j = 0; j < room.Width; j++)
                {
                    for (int k = 0; k < room.Height; k++)
                    {
                        if (enemyPos[i, j, k] > 0 && enemyPos[0, j, k] == 0)
                        {
                            enemyPos[0, j, k] = -1;
                        }
                    }
                }
            }
        }

		int res = 0;
		UnitModel e = null;
		if (enemyIndex == 0)
			e = Game.Dangeon.Model.Player;
		else
			e = room.Enemies[enemyIndex - 1];
        for (int move = 0; move < e.StepsPerTurn; move++)
        {
            // A teleporter's jump radius is its remaining move count: with StepsPerTurn 3 it
            // covers Manhattan distance 3, then 2, then 1.
            int mul = 1;
            if (e.IsTeleporter)
            {
                mul = e.StepsPerTurn - move;
            }
			// A knocked-out or frozen unit loses whole moves, and steps is not advanced for a lost
			// move.
			if (knockouts[enemyIndex] > 0)
            {
				knockouts[enemyIndex]--;
			}
            else
            {
					for (int i = 0; i < room.Width; ++i)
					{
						for (int j = 0; j < room.Height; ++j)
						{
							if (enemyPos[enemyIndex, i, j] == steps[enemyIndex])
							{
                                SimulateAttack(room, enemyPos, steps, e, enemyIndex, obj, i, j, -1, 0);
                                SimulateAttack(room, enemyPos, steps, e, enemyIndex, obj, i, j, 0, -1);
                                SimulateAttack(room, enemyPos, steps, e, enemyIndex, obj, i, j, 1, 0);
                                SimulateAttack(room, enemyPos, steps, e, enemyIndex, obj, i, j, 0, 1);

                                // Visits every offset within Manhattan distance mul except the
                                // cell itself, storing steps + distance. For mul 1 that is the
                                // four orthogonal neighbours.
                                for (int points = -mul; points <= mul; points++)
                                {
									for (int newPoints = -mul; newPoints <= mul; newPoints++)
									{
                                        int delta = Mathf.Abs(points)+Mathf.Abs(newPoints);
                                        if (delta <= 0 || delta > mul) continue;
                                        
										res += SimulateGo(room, enemyPos, steps, e, enemyIndex, obj, i + points, j + newPoints, delta);
									}
								}
                                // A ranged enemy that gained no cell bumps its own cell into the
                                // next frontier, so it keeps shooting from where it stands. res
                                // counts across every frontier cell of this move, so this applies
                                // only while nothing has expanded yet.
                                if (res == 0)
                                {
                                    if (enemyIndex != 0 && e.IsFire)
                                    {
                                        enemyPos[enemyIndex, i, j] = steps[enemyIndex] + mul;
                                    }
                                }
							}
						}
					}
                steps[enemyIndex]++;
			}
		}

		return res;
	}

	/// <summary>
	/// Builds moveMap by simulating up to TurnsLeft rounds on a scratch grid with one layer per
	/// unit: layer 0 is the hero and layer k is enemy k-1. It then folds layer 0 into the value
	/// scheme described at moveMap.
	/// </summary>
	private void GenerateMoveMap()
    {
		RoomModel room = Game.Dangeon.CurrentRoom.Model;

		// The grids are kept between calls and reallocated only when the room size changes; every
		// moveMap cell is rewritten below anyway.
		if (this.moveMap == null || this.moveMap.GetLength(0) != room.Width || this.moveMap.GetLength(1) != room.Height)
        {
			this.moveMap = new int[room.Width, room.Height];
            this.attackPoints = new Point[room.Width, room.Height];
		}

		// Scratch layers hold positive step counts and negative markers. Only layer 0 feeds
		// moveMap; enemy layers feed the -1 markers and the threat tags.
		int[,,]  enemyPos = new int[room.Enemies.Count + 1, room.Width, room.Height];
		int[] knockouts = new int[room.Enemies.Count + 1];
		bool[] deaths = new bool[room.Enemies.Count + 1];
		int[] steps = new int[room.Enemies.Count + 1];
		for (int i = 0; i <= room.Enemies.Count; ++i)
        {
			UnitModel u = null;
			if (i == 0)
            {
				u = Game.Dangeon.Model.Player;
			}
            else
            {
				u = room.Enemies[i - 1];
			}

			// Dead units and NPCs get no start cell, so their layers never expand.
			if (!u.IsDead && !u.IsNpc)
            {
                enemyPos[i, u.Position.x, u.Position.y] = 1;
            }

			steps[i] = 1;
			// knockouts counts moves to skip. A unit with 2 turns of knockout or freeze skips 1
			// move; one with 1 or 0 turns skips none.
			knockouts[i] = Mathf.Max(u.KnockoutTurns, u.FreezeTurns) - 1;
			deaths[i] = u.IsDead;
		}

        // Barrels are marked -2 on the hero layer unless that cell is already set.
        foreach (BarrelModel barrel in room.Barrels)
        {
            if (barrel.IsExists)
            {
                    if (enemyPos[0, barrel.Position.x, barrel.Position.y] == 0)
                    {
                        enemyPos[0, barrel.Position.x, barrel.Position.y] = -2;
                    }
            }
        }

        int turnsLeft = Game.Model.CurrentHero.TurnsLeft;
		for (int left = 0; left < turnsLeft; ++left)
        {
			// Each round lets the hero expand once and then every enemy, and ends early when the
			// hero reaches no new cell.
			if (SimulateGo(room, enemyPos, steps, knockouts, deaths, 0, Game.Dangeon.Player.Model) == 0) break;
			for (int i = 1; i <= room.Enemies.Count; ++i) {
				SimulateGo(room, enemyPos, steps, knockouts, deaths, i, (DangeonObjectModel) room.Enemies[i - 1]);
			}
		}

		// Example: 20000 becomes -3, a count of 3 stays 3 and a threatened 1003 stays 1003. 30000,
		// -1 and -2 all become 0.
		for (int i = 0; i < room.Width; ++i)
		{
			for (int j = 0; j < room.Height; ++j)
			{
				int value = enemyPos[0, i, j];
                if (value == 20000)
                {
                    this.moveMap[i, j] = -3;
                }
                else if (value > 0 && value < 30000)
                {
                    this.moveMap[i, j] = value;
                }
                else
                {
                    this.moveMap[i, j] = 0;
                }
			}
		}

        // A door of type None counts as reachable one step after its access cell, provided that
        // cell holds a plain, unthreatened count.
        foreach (DoorModel door in room.Doors)
        {
            if (door.Type == DoorType.None)
            {
                Point accessPoint = DoorModel.GetAccessPoint(door, room.Width, room.Height);
                if (this.moveMap[accessPoint.x, accessPoint.y] > 0 && this.moveMap[accessPoint.x, accessPoint.y] < 1000)
                {
                    this.moveMap[door.Position.x, door.Position.y] = this.moveMap[accessPoint.x, accessPoint.y] + 1;
                }
            }
        }

        // Recomputed on every rebuild, so DoPrepareRage reads the state left by the latest
        // UpdateMoves.
        hasRageTurns = false;
        for (int i = 0; i < room.Width; ++i)
        {
            for (int j = 0; j < room.Height; ++j)
            {
                if (moveMap[i, j] == -3)
                {
                    hasRageTurns = true;
                }
            }
        }

        // A live NPC next to any reachable cell is flagged -1000, so Hilight and GetPath treat it
        // as a walk-to target.
        foreach (Unit unit in Game.Dangeon.CurrentRoom.Enemies)
        {
            if (!unit.Model.IsDead && unit.Model.IsNpc)
            {
                Point p = unit.Model.Position;
                if (moveMap[p.x + 1, p.y] > 0)
                {
                    moveMap[p.x, p.y] = -1000;
                }
                else if (moveMap[p.x - 1, p.y] > 0)
                {
                    moveMap[p.x, p.y] = -1000;
                }
                else if (moveMap[p.x, p.y + 1] > 0)
                {
                    moveMap[p.x, p.y] = -1000;
                }
                else if (moveMap[p.x, p.y - 1] > 0)
                {
                    moveMap[p.x, p.y] = -1000;
                }
            }
        }
	}

    /// <summary>
    /// Steps from pos along (deltaX, deltaY) and marks only the first cell whose bullet collision
    /// check reports a hit. It expects such a cell in every direction, since the walk ends only
    /// there.
    /// </summary>
    private void GenerateLineMap(RoomModel room, Point pos, int deltaX, int deltaY)
    {
        int x = pos.x + deltaX;
        int y = pos.y + deltaY;
        while (true)
        {
            if (room.CheckCollision(BulletModel.Empty, new Point(x, y), false))
            {
                lineMap[x, y] = true;
                break;
            }
            x += deltaX;
            y += deltaY;
        }
    }

    /// <summary>
    /// Clears lineMap, then marks, for each of the four directions, the first blocking cell in line
    /// with the hero.
    /// </summary>
    private void GenerateLineMap()
    {
        RoomModel room = Game.Dangeon.CurrentRoom.Model;

        if (lineMap == null || lineMap.GetLength(0) != room.Width || lineMap.GetLength(1) != room.Height)
        {
            lineMap = new bool[room.Width, room.Height];
        }

        for (int i = 0; i < room.Width; ++i)
        {
            for (int j = 0; j < room.Height; ++j)
            {
                lineMap[i, j] = false;
            }
        }
        GenerateLineMap(room, Game.Dangeon.Player.Model.Position, 1, 0);
        GenerateLineMap(room, Game.Dangeon.Player.Model.Position, -1, 0);
        GenerateLineMap(room, Game.Dangeon.Player.Model.Position, 0, 1);
        GenerateLineMap(room, Game.Dangeon.Player.Model.Position, 0, -1);
	}

    /// <summary>
    /// Marks the cells of live, non-NPC enemies; the map is reused between calls and cleared each
    /// time.
    /// </summary>
    private void GenerateEneimesMap()
    {
        RoomModel room = Game.Dangeon.CurrentRoom.Model;

        if (enemiesMap == null || enemiesMap.GetLength(0) != room.Width || enemiesMap.GetLength(1) != room.Height)
        {
            enemiesMap = new bool[room.Width, room.Height];
        }

        for (int i = 0; i < room.Width; ++i)
        {
            for (int j = 0; j < room.Height; ++j)
            {
                enemiesMap[i, j] = false;
            }
        }

        foreach (UnitModel unitModel in room.Enemies)
        {
            if (!unitModel.IsDead && !unitModel.IsNpc)
            {
                enemiesMap[unitModel.Position.x, unitModel.Position.y] = true;
            }
        }
    }

    /// <summary>
    /// Marks cells where the hero model has no collision. It then removes doors and the hero's own
    /// cell, so they are never offered as destinations.
    /// </summary>
    private void GenerateFreeMap()
    {
        RoomModel room = Game.Dangeon.CurrentRoom.Model;

        if (freeMap == null || freeMap.GetLength(0) != room.Width || freeMap.GetLength(1) != room.Height)
        {
            freeMap = new bool[room.Width, room.Height];
        }

        for (int i = 0; i < room.Width; ++i)
        {
            for (int j = 0; j < room.Height; ++j)
            {
                freeMap[i, j] = !room.CheckCollision(Model, new Point(i, j), false);
            }
        }
        foreach (DoorModel door in Game.Dangeon.CurrentRoom.Model.Doors)
        {
            freeMap[door.Position.x, door.Position.y] = false;
        }
        freeMap[Game.Dangeon.Player.Model.Position.x, Game.Dangeon.Player.Model.Position.y] = false;
    }

	/// <summary>
	/// True only for an open exit door at pos; false when no room is loaded.
	/// </summary>
	public bool IsExitPosition(Point pos)
    {
		if (Game.Dangeon.CurrentRoom == null) return false;
		foreach (DoorModel door in Game.Dangeon.CurrentRoom.Model.Doors)
        {
			if (door.IsOpen && door.Type == DoorType.Exit && door.Position == pos)
            {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Every highlight, path and rage check reads these stored grids, so they reflect the room as
	/// it was at the last call here.
	/// </summary>
	public void UpdateMoves() {
        if (Game.Dangeon == null || Game.Dangeon.CurrentRoom == null || Game.Dangeon.CurrentRoom.Model == null)
        {
			return;
		}

		this.GenerateMoveMap();
        this.GenerateLineMap();
        this.GenerateEneimesMap();
        this.GenerateFreeMap();
	}

	/// <summary>
	/// InGame is cleared before the win sequence, so that sequence runs once even if this is called
	/// again while standing on the exit.
	/// </summary>
	public void BeforePlayMode() {
		this.UpdateMoves();
		
		if (this.IsExitPosition(this.Model.Position) && Game.Dangeon.Controller.InGame)
        {
			Game.Dangeon.Controller.InGame = false;
			Game.Dangeon.Music.Stop(false);
            Game.Settings.Sound.Ambient.Win.Play();
			Game.GUI.Dangeon.ProgressDialog.OpenComplate(false);
		}

        Game.QuestSystem.DoGoalEvent(GoalEvent.PlayerMoved());
	}

	/// <summary>
	/// Without an active scroll, pos goes to MovePlayer as an offset from the hero's cell. With
	/// one, the scroll receives pos and the scroll item and may ask to reopen the scroll window.
	/// </summary>
	public void Action(Point pos, bool fast) {
		if (this.scrollAction == null) {
			Game.Dangeon.CurrentRoom.Controller.MovePlayer(pos - this.Model.Position, fast, false);
		}else {
			ScrollAction.ActionEventArgs args = new ScrollAction.ActionEventArgs(pos, this.scrollItem, true);
			this.scrollAction.Action(args);

			if (args.ActivateScrollWindow && this.scrollAction.IsShowScrollWindow) {
				Game.GUI.Dangeon.ActivateScrollWindow();
			}
		}
	}

	public void ResetAction() {
		this.scrollItem = null;
		this.scrollAction = null;
        this.scrollSettings = null;
	}

	public void SetAction(ItemModel scrollItem, ScrollSettings scrollSettings, ScrollAction scrollAction) {
		this.scrollItem = scrollItem;
        this.scrollSettings = scrollSettings;
		this.scrollAction = scrollAction;
	}

	public ItemModel ScrollItem {
		get { return this.scrollItem; }
	}

	/// <summary>
	/// Adds the bow icon when CanFire holds for pos, otherwise the sword icon.
	/// </summary>
	private void SetAttackHilight(Point pos) {
		Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.AttackPosition);
		if (Game.Dangeon.Player.Controller.CanFire(pos)) {
			Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.BowIcon);
		}else {
			Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.SwordIcon);
		}
	}

	public bool IsAttackPosition(Point pos) {
		return this.moveMap[pos.x, pos.y] == -3;
	}

    /// <summary>
    /// Keeps the neighbour with the lowest positive moveMap value below next, skipping exit cells,
    /// so the hero stops beside an NPC rather than on an exit.
    /// </summary>
    private void CheckForPointNearNPC(int x, int y, ref int next, ref Point pos)
    {
        if (moveMap[x, y] > 0 && moveMap[x, y] < next && !IsExitPosition(new Point(x, y)))
        {
            next = moveMap[x, y];
            pos = new Point(x, y);
        }
    }

	/// <summary>
	/// Returns the cells from the hero's position to pos, both included, by walking moveMap
	/// backwards. A plain cell steps to a neighbour holding one less, and an attack target jumps to
	/// its attackPoints origin. Example: with the hero at (2,2) holding 1 and pos (4,2) holding 3,
	/// the result is (2,2), (3,2), (4,2).
	/// </summary>
	public List<Point> GetPath(Point pos) {
		List<Point> result = new List<Point>();
        // For an NPC, the path ends at its best reachable neighbour instead; with none, the list
        // is empty.
        if (moveMap[pos.x, pos.y] == -1000)
        {
            int next = int.MaxValue;
            Point newPos = pos;
            CheckForPointNearNPC(pos.x - 1, pos.y, ref next, ref newPos);
            CheckForPointNearNPC(pos.x + 1, pos.y, ref next, ref newPos);
            CheckForPointNearNPC(pos.x, pos.y - 1, ref next, ref newPos);
            CheckForPointNearNPC(pos.x, pos.y + 1, ref next, ref newPos);

            if (next == int.MaxValue)
            {
                return result;
            }
            else
            {
                pos = newPos;
            }
        }

        // Each cell is inserted at the front, so the finished list runs from the hero to pos.
        result.Insert(0, pos);
        while (pos != Model.Position)
        {
            if (moveMap[pos.x, pos.y] < 0)
            {
                pos = attackPoints[pos.x, pos.y];
            }
            else
            {
                int value = moveMap[pos.x, pos.y];
                // A threatened cell stores count + 1000, so the offset is removed first.
                // Neighbours are then tried in the order x-1, x+1, y-1, y+1, and the first holding
                // exactly one less wins.
                if (value >= 1000) value -= 1000;
                int needed = value - 1;
                

                // A door on the room's edge has no neighbour outside the grid.
                if (pos.x > 0 && moveMap[pos.x - 1, pos.y] == needed)
                {
                    pos = new Point(pos.x - 1, pos.y);
                }
                else if (pos.x < moveMap.GetLength(0) - 1 && moveMap[pos.x + 1, pos.y] == needed)
                {
                    pos = new Point(pos.x + 1, pos.y);
                }
                else if (pos.y > 0 && moveMap[pos.x, pos.y - 1] == needed)
                {
                    pos = new Point(pos.x, pos.y - 1);
                }
                else if (pos.y < moveMap.GetLength(1) - 1 && moveMap[pos.x, pos.y + 1] == needed)
                {
                    pos = new Point(pos.x, pos.y + 1);
                }
            }
            result.Insert(0, pos);
        }
		return result;
	}

	/// <summary>
	/// In rage, only immediate attack targets are lit. Otherwise threatened cells get the hit
	/// marker, plain reachable cells and reachable NPCs the move marker, and immediate targets the
	/// attack marker.
	/// </summary>
	public void Hilight(Point pos) {
		if (this.scrollAction == null)
        {
            if (rageMode)
            {
                if (moveMap[pos.x, pos.y] == -3) 
                {
				SetAttackHilight(pos);
                }
            }
            else
            {
                int value = this.moveMap[pos.x, pos.y];
                if (value >= 1000)
                {
                    Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.HitPosition);
                }
                else if (value > 0)
                {
                    Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.PlayerPosition);
                }
                else if (value == -3)
                {
				   SetAttackHilight(pos);
                }else if (value == -1000){
                    Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.PlayerPosition);
                }
            }
		} else {
			this.scrollAction.Hilight(pos);
		}
	}

    public void HilightLine(Point pos)
    {
        if (lineMap[pos.x, pos.y])
        {
            Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.AttackPosition);
        }
    }

    public void HilightEnemies(Point pos)
    {
        if (enemiesMap[pos.x, pos.y])
        {
            Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.AttackPosition);
        }
    }

    /// <summary>
    /// Lights a free cell only within Manhattan distance radius of the hero: with the hero at (3,3)
    /// and radius 2, (4,4) is lit but (5,4) is not.
    /// </summary>
    public void HilightFree(Point pos, int radius)
    {
        if (freeMap[pos.x, pos.y])
        {
            int deltaX = Mathf.Abs(Game.Dangeon.Player.Model.Position.x - pos.x);
            int deltaY = Mathf.Abs(Game.Dangeon.Player.Model.Position.y - pos.y);
            if (deltaX + deltaY <= radius)
            {
                Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.PlayerPosition);
            }
        }
    }

    public void HilightPlayer(Point pos)
    {
        if (pos == Game.Dangeon.Player.Model.Position)
        {
            Game.Dangeon.CurrentRoom.SetHilight(pos, Game.Dangeon.HilightTemplate.PlayerPosition);
        }
    }

    /// <summary>
    /// Hits only the first live hostile enemy at pos. When there is none, pos is passed as an empty
    /// hit so the attack still resolves on that cell. The current scroll settings and action go
    /// along.
    /// </summary>
    public void AttackEnemy(Point pos)
    {
        List<Unit> hitedEnemies = new List<Unit>();
        List<Point> hitedEmpty = new List<Point>();
        foreach (Unit enemy in Game.Dangeon.CurrentRoom.Enemies)
        {
            if (!enemy.Model.IsDead && !enemy.Model.IsNpc && enemy.Model.Position == pos)
            {
                hitedEnemies.Add(enemy);
                break;
            }
        }
        if (hitedEnemies.Count == 0)
        {
            hitedEmpty.Add(pos);
        }
        CalcAttackLogic(hitedEnemies, new List<Barrel>(), hitedEmpty, scrollSettings, scrollAction, null);
    }

    /// <summary>
    /// Hits every live hostile enemy in the room, with the one standing at pos, if any, placed
    /// first.
    /// </summary>
    public void AttackAllEnemies(Point pos)
    {
        List<Unit> hitedEnemies = new List<Unit>();
        Unit firstEnemy = null;
        foreach (Unit enemy in Game.Dangeon.CurrentRoom.Enemies)
        {
            if (!enemy.Model.IsDead && !enemy.Model.IsNpc)
            {
                if (enemy.Model.Position == pos)
                {
                    firstEnemy = enemy;
                }
                else
                {
                    hitedEnemies.Add(enemy);
                }
            }
        }
        if (firstEnemy != null)
        {
            hitedEnemies.Insert(0, firstEnemy);
        }
        CalcAttackLogic(hitedEnemies, new List<Barrel>(), new List<Point>(), scrollSettings, scrollAction, null);
    }

	/// <summary>
	/// Toggles rage. Turning it on needs a full rage bar and at least one immediate attack target
	/// in the last move map; otherwise a message explains why and the rage panel is highlighted.
	/// </summary>
	public void DoPrepareRage() {
		if (!this.rageMode) {
            if (Game.Model.CurrentHero.RageValue < Game.Model.CurrentHero.RageMaximum)
            {
                Game.GUI.Message.ShowMessage(Strings.Messages.NoRage, 0f);
                Game.GUI.Dangeon.RagePanelHilight.Activate(2f);
            }
            else
            {
                if (!hasRageTurns)
                {
                    Game.GUI.Message.ShowMessage(Strings.Messages.EnemySoFar, 0f);
                    Game.GUI.Dangeon.RagePanelHilight.Activate(2f);
                }
                else
                {
                    this.rageMode = true;
                }
            }
		}else {
			this.rageMode = false;
		}
	}

	/// <summary>
	/// Lowers an item's strength by step and reports the most severe state it crossed: broken, must
	/// repair, or needs repair. Items without strength are ignored. Outside cheats, no wear happens
	/// while the forest dungeon's maximum level is at or below Game.Settings.Room.Devider.
	/// </summary>
	private void ChangeStrength(ItemModel item, int step, bool cheat = false) {
		if (item == null) return;
		if (!item.HasStrength) return;
        
        if (!cheat)
        {
			if (Game.Village.Forest.Model.Dangeon.MaximumLevel <= Game.Settings.Room.Devider) return;
        }

		if (item.Strength > 0) {
			// The repair flags are read before the change, so only a transition produces a
			// warning.
			bool repaitingBefore = item.NeedRepair;
            bool mustRepairingBefore = item.MustRepair;

			item.Strength -= step;
			if (item.Strength <= 0) {
				Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.StrengthWarning3, item.GetName(true, true)), 0f);
				// Strength is clamped at 0, and a broken item switches the hero flag mode and
				// refreshes both the hero model and the player view.
				item.Strength = 0;
                if (Game.GUI.HeroDialog.GetArrowFlag(null))
                {
                    Game.Model.CurrentHero.FlagMode = HeroModel.FlagModeEnum.Arrow;
                }
                else
                {
                    Game.Model.CurrentHero.FlagMode = HeroModel.FlagModeEnum.RepairRed;
                }
                Game.Model.CurrentHero.Refresh(true);
                Game.Dangeon.Player.Refresh();
			}else if (mustRepairingBefore != item.MustRepair){
				Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.StrengthWarning2, item.GetName(true, true)), 0f);
                Game.Model.CurrentHero.FlagMode = HeroModel.FlagModeEnum.RepairRed;
			}else if (repaitingBefore != item.NeedRepair){
				Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.StrengthWarning1, item.GetName(true, true)), 0f);
                Game.Model.CurrentHero.FlagMode = HeroModel.FlagModeEnum.Repair;
			}
        }
	}

    /// <summary>
    /// Gives each sword, shield and bow its full strength as the step, with cheat set to bypass the
    /// level gate, so each one breaks.
    /// </summary>
    public void CheatBreakWeapon()
    {
        foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems)
        {
            if (itemModel.ItemSettings == Game.Settings.Items.Sword || itemModel.ItemSettings == Game.Settings.Items.Shield || itemModel.ItemSettings == Game.Settings.Items.Bow)
            {
                ChangeStrength(itemModel, itemModel.Strength, true);
            }
        }
    }

	public override bool IsRage {
		get { return this.rageMode; }
	}

	/// <summary>
	/// Without a scroll, a shot needs the base check, arrows left and a bow with strength. The
	/// target must not be a lone barrel, and it must lie beyond Manhattan distance 1, since
	/// adjacent cells are melee. With a scroll, the scroll decides.
	/// </summary>
	public override bool CanFire(Point position) {
		if (this.scrollAction == null) {
			if (base.CanFire (position) && Game.Model.CurrentHero.BowsValue > 0) {
				bool stopped = false;
				foreach (ItemModel item in Game.Model.CurrentHero.HeroItems) {
					if (item.ItemSettings == Game.Settings.Items.Bow && item.Strength > 0) {
						stopped = true;
					}
				}
                if (!stopped) return false;
                Unit enemy = Game.Dangeon.CurrentRoom.GetEnemy(position);
                Barrel barrel = Game.Dangeon.CurrentRoom.GetBarrel(position);
                if (enemy == null && barrel != null)
                {
                    return false;
                }
                return Mathf.Abs(Model.Position.x - position.x) + Mathf.Abs(Model.Position.y - position.y) > 1;
			}
			return false;
		}
		return this.scrollAction.IsFire;
	}

	/// <summary>
	/// Crits roll only outside rage and while the dungeon enables them, succeeding when Next(100)
	/// falls below CritChance.
	/// </summary>
	protected override bool GetIsCrit() {
		if (!this.rageMode) {
			if (Game.Dangeon.Controller.IsCritActive) {
				if (Utils.Random.Next(100) < Game.Model.CurrentHero.CritChance) {
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Builds the hero's damage for one hit, which a scroll or amulet replaces entirely. Otherwise
    /// a bow shot counts a bow use and skips the melee knockout. Rage adds RageAttack and empties
    /// the bar, while a crit replaces the attack with CritAttack. Fire and storm skills add damage,
    /// and one random contributing item wears by 1.
    /// </summary>
    protected override AttackAttributes OnAttack(DangeonObject hitObject, ScrollAction scrollAction, AmuletAction amuletAction, bool isCrit) {
		if (scrollAction != null) {
            return scrollAction.OnAttack(hitObject);
		}

        if (amuletAction != null) {
            return amuletAction.GetAttack();
		}

		int attack = this.Model.Attack;
        int fireAttack = 0;
		bool useWeapon = true;

		if (hitObject is Unit) {
			if (this.CanFire((hitObject as Unit).Model.Position)) {
                Game.Model.CurrentHero.BowsUse++;
				useWeapon = false;
			}
		}else if (hitObject is Barrel) {
			if (this.CanFire((hitObject as Barrel).Model.Position)) {
                Game.Model.CurrentHero.BowsUse++;
                useWeapon = false;
			}
		}

		if (this.rageMode) {
			attack += Game.Model.CurrentHero.RageAttack;
			Game.Model.CurrentHero.RageValue = 0;
			this.rageMode = false;
		}else {
			if (isCrit) {
				this.view.ShowFlowMessage(" + " + Game.Model.CurrentHero.CritAttackAdd + " " + Strings.Items_Skills_Crit.FlowMessage);
				attack = Game.Model.CurrentHero.CritAttack;
				Game.Settings.Sound.GamePlay.Crit.Play();
			}
		}

		// Against a fire demon, fire damage is returned separately as fireAttack; otherwise it
		// adds to attack. With attack 5 and fire 2, a fire demon gets (5, 2) and any other target
		// (7, 0).
		int fire = this.GetSkillPoints(Game.Settings.Skills.Fire, true);
		if (fire > 0) {
            if ((hitObject is Unit) && (hitObject as Unit).Model.UnitSettings.IsFireDiemon)
            {
                fireAttack += fire;
            }
            else
            {
                attack += fire;
            }
			this.view.ShowFlowMessage("+" + fire + " " + Strings.Items_Skills_Fire.FlowMessage);

				AttackEffect circle1 = DynamicBehaviour.GetInstance<AttackEffect>(Game.Dangeon.AttackEffects.FireCircle);
				circle1.transform.SetParent(Game.Dangeon.CurrentRoom.transform);
				circle1.transform.position = new Vector3(hitObject.transform.position.x, hitObject.transform.position.y, 100);
				circle1.End();
		}

		int storm = this.GetSkillPoints(Game.Settings.Skills.Storm, true);
		if (storm > 0) {
			attack += storm;
			this.view.ShowFlowMessage("+" + storm + " " + Strings.Items_Skills_Storm.FlowMessage);

				AttackEffect circle1 = DynamicBehaviour.GetInstance<AttackEffect>(Game.Dangeon.AttackEffects.Lightning);
				circle1.transform.SetParent(Game.Dangeon.CurrentRoom.transform);
				circle1.transform.position = new Vector3(hitObject.transform.position.x, hitObject.transform.position.y, 100);
				circle1.End();
		}

        Unit hitedUnit = hitObject as Unit;
		// Only a melee hit with a weapon knocks the target out, for 2 turns.
		if (hitedUnit != null && useWeapon)
        {
            if (Model.HasWeapon())
            {
                hitedUnit.Controller.DoKnockout(2);
            }
        }

        // On a crit, items with crit stats also qualify for wear; otherwise only items with Attack
        // do, and items at strength 0 never.
        List<ItemModel> items = new List<ItemModel>();
		foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems) {
			if (itemModel.Strength > 0) {
				if (isCrit) {
                    if (itemModel.CritChance > 0 || itemModel.CritAttack > 0 || itemModel.Attack > 0) {
						items.Add(itemModel);
					}
				}else {
					if (itemModel.Attack > 0) {
						items.Add(itemModel);
					}
				}
			}
		}
		if (items.Count > 0) {
			ChangeStrength(items[Utils.Random.Next(0, items.Count)], 1);
        }

        Game.Model.CurrentHero.DecraseScrollCount(Game.Settings.Bottles.BloodLust);
        return new AttackAttributes(attack, fireAttack);
	}
    
    /// <summary>
    /// Halves incoming damage once per stone skin level using integer division, so 9 at level 2
    /// becomes 4 and then 2. The stone skin count is lowered on every hit.
    /// </summary>
    protected override void OnBeforeHit(Unit attackUnit, ref int value)
    {
        base.OnBeforeHit(attackUnit, ref value);

        int stone = Game.Model.CurrentHero.GetScrollValue(Game.Settings.Bottles.StoneSkin);
        for (int i = 0; i < stone; i++)
        {
            value = value / 2;
		}
        Game.Model.CurrentHero.DecraseScrollCount(Game.Settings.Bottles.StoneSkin);
    }

	/// <summary>
	/// Each hit taken adds its value to the health statistic and raises rage by 1. It also wears
	/// one random item with health or block stats and counts against the no-damage achievement.
	/// </summary>
	protected override void OnHit(Unit attackUnit, int value) {
		base.OnHit(attackUnit, value);
        Game.Model.CurrentHero.CurrentStatistics.Health += value;
        Game.Model.CurrentHero.RageValue++;
		
		List<ItemModel> items = new List<ItemModel>();
		foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems) {
			if (itemModel.Health > 0 || itemModel.BlockChance > 0) {
				if (itemModel.Strength > 0) {
					items.Add(itemModel);
				}
			}
		}
		if (items.Count > 0) {
			ChangeStrength(items[Utils.Random.Next(0, items.Count)], 1);
		}

        Game.Model.Achievements.NoDamage.Damage();
	}

	/// <summary>
	/// Fires counter effects at the attacker. Retribution and thunder points add up across items
	/// that proc, while ice points apply once and are doubled against fire demons.
	/// </summary>
	protected override void OnRetribution(Unit attackUnit, int attack) {
		base.OnRetribution (attackUnit, attack);
		int retribution = this.GetSkillPoints(Game.Settings.Skills.Retribution, true);
		int threaderValue = this.GetSkillPoints(Game.Settings.Skills.Thunder, true);
		int iceValue = this.GetSkillPoints(Game.Settings.Skills.Ice, false);

		if (retribution > 0) {
			attackUnit.Controller.Retribution(attack);
		}
		if (threaderValue > 0) {
			attackUnit.Controller.Thunder(threaderValue);
		}
		if (iceValue > 0) {
            if (attackUnit.Model.UnitSettings.IsFireDiemon)
            {
                attackUnit.Controller.DoFreezing(iceValue * 2);
            }
            else
            {
                attackUnit.Controller.DoFreezing(iceValue);
            }
			attackUnit.ShowFlowMessage(Strings.Items_Skills_Ice.FlowMessage);
		}
	}

	/// <summary>
	/// On the hero's death, up to three distinct items with strength left, from equipment and bag,
	/// each lose a random amount. The message shows the actual loss, which is 0 when the level gate
	/// in ChangeStrength blocks wear.
	/// </summary>
	protected override void OnDie(Unit attackUnit, int value) {
		base.OnDie (attackUnit, value);
		List<ItemModel> items = new List<ItemModel>();
		foreach (ItemModel item in Game.Model.CurrentHero.HeroItems) {
			if (item == null) continue;
			if (!item.HasStrength) continue;
			if (item.Strength > 0) {
				items.Add(item);
			}
        }
		foreach (ItemModel item in Game.Model.CurrentHero.BagItems) {
            if (item == null) continue;
            if (!item.HasStrength) continue;
            if (item.Strength > 0)
            {
                items.Add(item);
            }
        }

		for (int i = 0; i < 3; i++) {
			if (items.Count == 0) break;
			int index = Utils.Random.Next(0, items.Count);
			ItemModel item = items[index];
            int old = item.Strength;
			ChangeStrength(item, Utils.Random.Next(1, 11), false);
            Game.GUI.Message.ShowMessage(string.Format(Strings.Messages.ItemChangeStrength, item.GetName(true, false), (old - item.Strength)), 0f);
			items.RemoveAt(index);
		}
	}

	/// <summary>
	/// Rolls against BlockChance. A successful block wears one random item with block chance and
	/// plays the hero's block sound.
	/// </summary>
	protected override bool OnBlock() {
		if (Utils.Random.Next(100) < Game.Model.CurrentHero.BlockChance) {
			List<ItemModel> items = new List<ItemModel>();
			foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems) {
				if (itemModel.BlockChance > 0 && itemModel.Strength > 0) {
					items.Add(itemModel);
				}
			}
			if (items.Count > 0) {
				ChangeStrength(items[Utils.Random.Next(0, items.Count)], 1);
			}

			this.view.ShowFlowMessage(Strings.Items_Skills_Block.FlowMessage);
            (Model.UnitSettings as HeroSettings).HeroSoundEvents.Block.Play(view);
			return true;
		}
		return false;
	}

	/// <summary>
	/// IsLevelPlaying turns repeated calls into no-ops while set. The dialog is opened 2.75 seconds
	/// later, once nothing else blocks it.
	/// </summary>
	public void PlayLevelUp() {
		if (!Game.Dangeon.Controller.IsLevelPlaying) {
			Game.Dangeon.Controller.IsLevelPlaying = true;
            view.PlayEffect(view.Particles.LevelUP, true, false);
			DoWithDelay(2.75f, delegate {
				StartCoroutine(OpenLevelUpDialog());
			});
		}
	}

	/// <summary>
	/// Waits frame by frame until no dialog is open, no quest dialog is pending and no tutorial is
	/// running.
	/// </summary>
	private IEnumerator OpenLevelUpDialog() {
		while (Dialog.OpenDialogs.Count > 0 || Game.GUI.QuestDialog.IsWaitForOpen || Game.TutorialSystem.CurrentTutorial != null) {
			yield return null;
		}
		Game.GUI.LevelUpDialog.Open();
	}

    public void OnAddXP(int xp)
    {
        Game.Model.CurrentHero.CurrentStatistics.XP += xp;
        this.view.ShowFlowMessage("+" + xp + " " + Strings.FlowMessages.XP);
    }

	/// <summary>
	/// Immortal units give no quest progress, kill count or XP. Others give BaseXp times dungeon
	/// complexity, for example 10 * 3 = 30. Vampire healing is capped at HealthMaximum.
	/// </summary>
	protected override void OnKill(Unit unit) {
		base.OnKill (unit);

        if (!unit.Model.IsImmortal)
        {
            Game.QuestSystem.DoGoalEvent(GoalEvent.KillMonster(unit.Model.UnitSettings));

			Game.Model.CurrentHero.CurrentStatistics.Killed++;
			Game.AddCurrentHeroXP(unit.Model.BaseXp * Game.Dangeon.Model.Complexity);
		}

		int selVampire = this.GetSkillPoints(Game.Settings.Skills.Vampire, true);
		if (selVampire > 0) {
			this.view.ShowFlowMessage("+" + selVampire + " " + Strings.Items_Skills_Vampire.FlowMessage);
			this.Model.Health = Mathf.Min(this.Model.Health + selVampire, this.Model.HealthMaximum);
			this.view.VampireEffect = 1.0f;
		}
	}

	/// <summary>
	/// Each equipped item carrying this skill rolls its SkillChance, and with no success the skill
	/// gives 0. With summ, the skill's Points are multiplied by the successes; otherwise they are
	/// given once. Points 3 with two successes gives 6 or 3.
	/// </summary>
	private int GetSkillPoints(SkillSettings type, bool summ) {
		int result = type.Points;
		int num = 0;
		foreach (ItemModel itemModel in Game.Model.CurrentHero.HeroItems) {
			if (itemModel.SkillSettings != null) {
				if (itemModel.SkillSettings == type) {
					if (Utils.Random.Next(100) < itemModel.SkillChance) {
						num++;
					}
				}
			}
		}
		if (num > 0) {
			if (summ) {
				return num * result;
			}
			return result;
		}
		return 0;
	}

	/// <summary>
	/// Picks up every existing item on the hero's cell that AddItem accepts. A refused item stays
	/// where it is and is reported only when force is set.
	/// </summary>
	public void TryTakeItem(bool force) {
		foreach (DangeonObjectModel objectModel in Game.Dangeon.CurrentRoom.Model[this.Model.Position]) {
			if (objectModel.IsItem) {
				ItemModel item = objectModel as ItemModel;
				if (item.IsExists) {
					if (Game.Model.CurrentHero.AddItem(item)) {
						item.IsExists = false;
						this.view.ShowFlowMessage(Strings.FlowMessages.Take + "\n" + item.GetName(true, true));
						Game.Settings.Sound.GamePlay.ItemTake.Play();
					}else {
						if (force) {
							this.view.ShowFlowMessage(Strings.FlowMessages.CanNotTake + "\n" + item.GetName(true, true));
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Each frame, the rage button is highlighted while the hero may move, is not in rage and has a
    /// full bar. Between actions, items on the hero's cell are picked up without a refusal message.
    /// </summary>
    public override void Update()
    {
		base.Update ();
        if (Game.Dangeon.CurrentRoom == null)
        {
			return;
        }

        bool free = false;
        if (Game.Dangeon.CurrentRoom.Controller.CanMovePlayer() && !Game.Dangeon.Player.Controller.rageMode && Game.Model.CurrentHero.RageValue >= Game.Model.CurrentHero.RageMaximum)
        {
            free = true;
        }

        if (free)
        {
            Game.GUI.Dangeon.RageButtonHilight.Activate();
        }
        else
        {
            Game.GUI.Dangeon.RageButtonHilight.Deactivate();
        }

        if (!IsPlaying)
        {
            TryTakeItem(false);
        }
	}
}

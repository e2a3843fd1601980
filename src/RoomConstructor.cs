/*
 * Builds a rectangular grid of ints in which 1 is a wall and 0 is an open cell, and then serves it
 * through the indexer. Without room settings, Generate loops: Init fills the grid at random,
 * MakeCave, MakeRoom and MakeFine reshape it, and four checks decide whether to keep it. With
 * settings, the grid gets a wall border and the listed wall cells instead. CheckWays writes
 * flood-fill step numbers of 2 and up into the same array and then resets them to 0. Outside that
 * method the grid holds only 0 and 1.
 */
using UnityEngine;

public class RoomConstructor
{
	/// <summary>
	/// Indexed as [x, y] with x in [0, Width) and y in [0, Height). The parameterless constructor
	/// leaves it unallocated.
	/// </summary>
	private int[,] map;


	public RoomConstructor()
	{
	}

	/// <summary>
	/// rooms, wallsPercent and door are used only when settings is null.
	/// </summary>
	public RoomConstructor(int width, int height, int rooms, int wallsPercent, DoorModel door,DangeonSettings.RoomSettings settings)
	{
		Width = width;
		Height = height;

		map = new int[width, height];
		if (settings == null)
		{
			Generate(rooms, wallsPercent, door);
		}
		else
		{
			// Both border rows and both border columns become walls, so the level data only has to
			// list interior walls.
			for (int row = 0; row < width; row++)
			{
				map[row, height - 1] = map[row, 0] = 1;
			}
			for (int col = 0; col < height; col++)
			{
				map[width - 1, col] = map[0, col] = 1;
			}

			foreach (DangeonSettings.WallSettings wall in settings.Walls)
			{
				int x = (int)wall.Position.x;
				// Level data counts y the other way, so it is flipped: with height 8, Position.y 2
				// maps to row 5. Entries that land on the border or outside it, such as Position.y
				// 0 mapping to row 7, are dropped.
				int y = height - (int)wall.Position.y - 1;
				if (x >= 1 && x < width - 1 && y >= 1 && y < height - 1)
				{
					map[x,y] = 1;
				}
			}

		}
	}


	public int Width { get; private set; }
	public int Height { get; private set; }


	/// <summary>
	/// Each cell is decided in order. Border cells become walls. The middle row (Height / 2) is
	/// opened except at its ends. Any other cell becomes a wall when a roll from 1 to 100 is at
	/// most wallsPercent, so 40 gives about a 40% chance.
	/// </summary>
	private void Init(int wallsPercent)
	{
		int r = 0;
		for (int y = 0; y < Height; y++)
		{
			for (r = 0; r < Width; r++)
			{
				if (r == 0)
				{
					map[r, y] = 1;
				}
				else if (y == 0)
				{
					map[r, y] = 1;
				}
				else if (r == Width - 1)
				{
					map[r, y] = 1;
				}
				else if (y == Height - 1)
				{
					map[r, y] = 1;
				}
				else if (y == Height / 2)
				{
					// Holding this row open gives every attempt a horizontal corridor before the
					// cave passes run.
					map[r, y] = 0;
				}
				else if (wallsPercent >= Utils.Random.Next(1, 101))
				{
					map[r, y] = 1;
				}
				else
				{
					map[r, y] = 0;
				}
			}
		}
	}
	/// <summary>
	/// Runs one cellular-automaton pass over the whole grid. It writes in place, so cells later in
	/// the scan see neighbours that have already been updated. Border cells stay walls because
	/// out-of-bounds neighbours count as walls: an edge cell has at least 5 wall neighbours.
	/// </summary>
	private void MakeCave()
	{
		int r = 0;
		for (int y = 0; y <= Height - 1; y++)
		{
			for (r = 0; r <= Width - 1; r++)			
			{				
				map[r, y] = PlaceWallLogic(r, y);
			}
		}
	}
	/// <summary>
	/// Looks for an interior wall that touches another wall only diagonally, with both cells
	/// between them open. When it finds one it fills one of those two open cells. Each fill happens
	/// with a roll of Next(100) &gt; 50, which is 49 of the 100 values.
	/// </summary>
	private void MakeFine()
	{
		int x, y;
		for (x = 1; x < Width - 1; x++)
			for (y = 1; y < Height - 1; y++)
			{
				if (map[x, y] == 1)
				{
					// xx_
					// _x0
					// __@
					if (
						map[x - 1, y - 1] == 1 &&
						map[x - 1, y] == 0 &&
						map[x, y - 1] == 0 &&
						Utils.Random.Next(100) > 50)
					{
						map[x - 1, y] = 1;
					}
					// xx_
					// 0x_
					// @__
					if (
						map[x + 1, y - 1] == 1 &&
						map[x + 1, y] == 0 &&
						map[x, y - 1] == 0 &&
						Utils.Random.Next(100) > 50)
					{
						map[x, y - 1] = 1;
					}
					// xx@
					// _x0
					// ___
					if (
						map[x + 1, y + 1] == 1 &&
						map[x + 1, y] == 0 &&
						map[x, y + 1] == 0 &&
						Utils.Random.Next(100) > 50)
					{
						map[x + 1, y] = 1;
					}

					// _xx
					// 0x_
					// __@
					if (
						map[x - 1, y + 1] == 1 &&
						map[x - 1, y] == 0 &&
						map[x, y + 1] == 0 &&
						Utils.Random.Next(100) > 50)
					{
						map[x, y + 1] = 1;
					}
				}
			}
	}
	private bool IsOutOfBounds(int x, int y)
	{
		if (x < 0 || y < 0)
			return true;
		if (x >= Width || y >= Height)
			return true;
		return false;
	}
	private bool IsWall(int x, int y)
	{
		if (IsOutOfBounds(x, y))
		{
			return true;
		}
		if (map[x, y] == 1)
		{
			return true;
		}
		if (map[x, y] == 0)
		{
			return false;
		}
		return false;
	}
	/// <summary>
	/// Counts the eight surrounding cells that are walls, and counts out-of-bounds cells as walls,
	/// so a corner cell always scores at least 5.
	/// </summary>
	private int GetAdjacentWalls(int x, int y)
	{
		int startX = x - 1;
		int startY = y - 1;
		int endX = x + 1;
		int endY = y + 1;
		int r = startX;
		int xix = startY;
		int wallCounter = 0;
		for (xix = startY; xix <= endY; xix++)
		{
			for (r = startX; r <= endX; r++)
			{
				if (r != x || xix != y)
				{
					if (IsWall(r, xix))
						wallCounter++;
				}
			}
		}
		return wallCounter;
	}
	/// <summary>
	/// A wall stays a wall only with 4 or more wall neighbours, and with 2 or 3 it also opens. An
	/// open cell becomes a wall with 5 or more. For example, an open cell with 5 wall neighbours
	/// returns 1.
	/// </summary>
	private int PlaceWallLogic(int x, int y)
	{
		int numWalls = GetAdjacentWalls(x, y);
		if (map[x, y] == 1)
		{
			if (numWalls >= 4)
			{
				return 1;
			}
			if (numWalls < 2)
			{
				return 0;
			}
		}
		else
		{
			if (numWalls >= 5)
			{
				return 1;
			}
		}
		return 0;
	}
	/// <summary>
	/// Each bound comes from Next(1, Width - 1) or Next(1, Height - 1), whose upper limit is
	/// exclusive, so the rectangle stays inside the border. Swapping puts the bounds in order, and
	/// every cell inside is flipped between wall and open.
	/// </summary>
	private void MakeRoom()
	{
		int sizeX = Utils.Random.Next(1, Width - 1);
		int sizeY = Utils.Random.Next(1, Height - 1);
		int sizeX2 = Utils.Random.Next(1, Width - 1);
		int sizeY2 = Utils.Random.Next(1, Height - 1);
		if (sizeX > sizeX2)
		{
			int tempSize = sizeX;
			sizeX = sizeX2;
			sizeX2 = tempSize;
		}
		if (sizeY > sizeY2)
		{
			int tempSize = sizeY;
			sizeY = sizeY2;
			sizeY2 = tempSize;
		}
		for (int r = sizeX; r <= sizeX2; r++)
		{
			for (int xix = sizeY; xix <= sizeY2; xix++)
			{
				if (map[r, xix] == 0)
				{
					map[r, xix] = 1;
				}
				else
				{
					map[r, xix] = 0;
				}
			}
		}
	}
	/// <summary>
	/// Marks only open cells, so walls and cells already stepped on are never overwritten.
	/// </summary>
	private bool SetStep(int i, int j, int step)
	{
		if (IsOutOfBounds(i, j))
		{
			return false;
		}
		if (map[i, j] == 0)
		{
			map[i, j] = step;
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Seeds the first open cell in a column-by-column scan with 2. Then each pass stamps r + 1
	/// onto the open four-way neighbours of the cells holding r, until a pass stamps nothing. Any 0
	/// left afterwards is unreachable from the seed. If the grid has no open cell, nothing is
	/// seeded and the result is true.
	/// </summary>
	private bool CheckWays()
	{
		bool set = false;
		int i = 0;
		int j = 0;
		for (i = 0; i < Width; i++)
		{
			for (j = 0; j < Height; j++)
				if (map[i, j] == 0)
				{
					map[i, j] = 2;
					set = true;
					break;
				}

			if (set)
				break;
		}

		int r = 2;
		do
		{
			set = false;
			for (i = 0; i < Width; i++)
				for (j = 0; j < Height; j++)
				{
					if (map[i, j] == r) // ищем шаг
					{
						// есть шаг, раскидываем новый шаг (r + 1)
						if (SetStep(i + 1, j, r + 1))
							set = true;

						if (SetStep(i - 1, j, r + 1))
							set = true;

						if (SetStep(i, j + 1, r + 1))
							set = true;

						if (SetStep(i, j - 1, r + 1))
							set = true;
					}
				}

			r++;

		} while (set);

		bool free = true;
		for (i = 0; i < Width; i++)
			for (j = 0; j < Height; j++)
				if (map[i, j] == 0)
				{
					free = false; // остались пустые - нет прохода
					break;
				}

		// This reset is needed because MakeCave and the other checks read every value other than 1
		// as open.
		for (i = 0; i < Width; i++)
			for (j = 0; j < Height; j++)
				if (map[i, j] > 1) // не трогаем стены (1) и проход (0)
					map[i, j] = 0; // остальное стираем
		return free;
	}
	/// <summary>
	/// More than half of the interior must be open: a 10x8 grid has a 48-cell interior and needs at
	/// least 25 open cells.
	/// </summary>
	private bool CheckFreeSpace()
	{
		int free = 0;
		int i, j;
		for (i = 1; i < Width - 1; i++)
			for (j = 1; j < Height - 1; j++)
			{
				if (map[i, j] == 0)
				{
					free++;
				}
			}
		return free > (Width - 2) * (Height - 2) * 0.5;
	}

	/// <summary>
	/// Each of the four lines just inside the border (rows 1 and Height-2, columns 1 and Width-2)
	/// needs at least one open cell.
	/// </summary>
	private bool CheckDoors()
	{
		bool left = false;
		bool top = false;
		bool right = false;
		bool bottom = false;
		for (int i = 1; i < Width - 1; i++)
		{
			if (map[i, 1] == 0)
			{
				top = true;
			}
			if (map[i, Height - 2] == 0)
			{
				bottom = true;
			}
		}
		for (int j = 1; j < Height - 1; j++)
		{
			if (map[1, j] == 0)
			{
				left = true;
			}
			if (map[Width - 2, j] == 0)
			{
				right = true;
			}
		}
		return left && right && top && bottom;
	}

	/// <summary>
	/// A null door always passes. Otherwise the cell that DoorModel reports as the door's access
	/// point must be open.
	/// </summary>
	private bool CheckDoor(DoorModel door)
	{
		if (door != null)
		{
			Point p = DoorModel.GetAccessPoint(door, Width, Height);
			return map[p.x, p.y] == 0;
		}
		return true;
	}

	/// <summary>
	/// Each attempt starts over from Init. On grids of 4 cells or fewer in either direction, only
	/// Init runs before the checks.
	/// </summary>
	private void Generate(int rooms, int wallsPercent, DoorModel door)
	{
		for (;; )
		{
			Init(wallsPercent);
			if (Width > 4 && Height > 4)
			{
				MakeCave();
				for (int i = 0; i < rooms; i++)
				{
					MakeRoom();
				}
				MakeFine();
			}
			// The cheaper checks run first. CheckWays also needs CheckFreeSpace to have passed,
			// because an all-wall grid would pass CheckWays.
			if (CheckDoor(door))
				if (CheckFreeSpace())
					if (CheckWays())
						if (CheckDoors())
							break;
		}
	}

	/// <summary>
	/// Reads and writes the raw grid cell with no range check of its own.
	/// </summary>
	public int this[int x, int y]
	{
		get
		{
			return map[x, y];
		}
		set
		{
			map[x, y] = value;
		}
	}
}

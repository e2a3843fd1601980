/*
 * Weighted directed graph over grid cells: the nodes are the free cells of a RoomConstructor grid
 * or of a room, edges come from a distance function, and shortest ways are found with Dijkstra.
 */
using System;
using System.Collections.Generic;

public class Graph
{
	public class TwoIndices
	{
		public TwoIndices(int index1, int index2) { Index1 = index1; Index2 = index2; }
		public int Index1 { get; private set; }
		public int Index2 { get; private set; }
	}

	public class IndicesList : List<TwoIndices>
	{
		public TwoIndices GetRandomIndices()
		{
			return this[Utils.Random.Next(0, Count)];
		}
	}

	private List<Point> nodes = new List<Point>();
	private Dictionary<Point, int> indices = new Dictionary<Point, int>();
	private List<KeyValuePair<int, int>>[] edges;
	private Dictionary<int, int?[]> distCache = new Dictionary<int, int?[]>();
	private Dictionary<int, int[]> prevCache = new Dictionary<int, int[]>();

	/// <summary>
	/// Links orthogonal neighbours with weight 1.
	/// </summary>
	public static int? DistanceFunc(Point p1, Point p2)
	{
		if (Math.Abs(p1.x - p2.x) + Math.Abs(p1.y - p2.y) == 1)
			return 1;
		return null;
	}

	public Graph(RoomConstructor map, Func<Point, Point, int?> func)
	{
		for (int i = 0; i < map.Width; i++)
			for (int j = 0; j < map.Height; j++)
				if (map[i, j] == 0)
					AddNode(new Point(i, j));
		Build(func);
	}

	public Graph(RoomModel room)
	{
		for (int i = 0; i < room.Width; i++)
			for (int j = 0; j < room.Height; j++)
			{
				bool free = true;
				foreach (var o in room[i, j])
					if (o.IsWall || o.IsObstacle || o is DoorModel) { free = false; break; }
				if (free)
					AddNode(new Point(i, j));
			}
		Build(DistanceFunc);
	}

	/// <summary>
	/// Nodes are the cells obj can stand on, plus the player's cell.
	/// </summary>
	public Graph(RoomModel room, DangeonObjectModel obj, Func<Point, Point, int?> func)
	{
		for (int i = 0; i < room.Width; i++)
			for (int j = 0; j < room.Height; j++)
			{
				var p = new Point(i, j);
				if (!room.CheckCollision(obj, p, false) || (room.Player != null && room.Player.Position == p && !room.CheckCollision(obj, p, true)))
					AddNode(p);
			}
		Build(func);
	}

	private void AddNode(Point p)
	{
		indices[p] = nodes.Count;
		nodes.Add(p);
	}

	private void Build(Func<Point, Point, int?> func)
	{
		edges = new List<KeyValuePair<int, int>>[nodes.Count];
		for (int i = 0; i < nodes.Count; i++)
		{
			edges[i] = new List<KeyValuePair<int, int>>();
			for (int j = 0; j < nodes.Count; j++)
			{
				if (i == j) continue;
				int? d = func(nodes[i], nodes[j]);
				if (d != null)
					edges[i].Add(new KeyValuePair<int, int>(j, d.Value));
			}
		}
	}

	private void Calc(int from)
	{
		if (distCache.ContainsKey(from)) return;
		int n = nodes.Count;
		var dist = new int?[n];
		var prev = new int[n];
		var done = new bool[n];
		for (int i = 0; i < n; i++) prev[i] = -1;
		dist[from] = 0;
		for (;;)
		{
			int u = -1;
			for (int i = 0; i < n; i++)
				if (!done[i] && dist[i] != null && (u < 0 || dist[i] < dist[u])) u = i;
			if (u < 0) break;
			done[u] = true;
			foreach (var e in edges[u])
			{
				int nd = dist[u].Value + e.Value;
				if (dist[e.Key] == null || nd < dist[e.Key])
				{
					dist[e.Key] = nd;
					prev[e.Key] = u;
				}
			}
		}
		distCache[from] = dist;
		prevCache[from] = prev;
	}

	public int Count { get { return nodes.Count; } }

	public Point this[int index] { get { return nodes[index]; } }

	public int? IndexOf(Point p)
	{
		int i;
		if (indices.TryGetValue(p, out i)) return i;
		return null;
	}

	public int? GetDistance(int from, int to)
	{
		Calc(from);
		return distCache[from][to];
	}

	/// <summary>
	/// Node indices of the shortest way, both ends included; empty when unreachable.
	/// </summary>
	public List<int> GetWayList(int from, int to)
	{
		var result = new List<int>();
		Calc(from);
		if (distCache[from][to] == null) return result;
		for (int i = to; i >= 0; i = prevCache[from][i])
		{
			result.Insert(0, i);
			if (i == from) break;
		}
		return result;
	}

	/// <summary>
	/// The node after from on the shortest way to to, or null when unreachable or equal.
	/// </summary>
	public int? GetNextWay(int from, int to)
	{
		var way = GetWayList(from, to);
		if (way.Count < 2) return null;
		return way[1];
	}

	/// <summary>
	/// All pairs at the greatest reachable distance; a lone node gives itself as both ends.
	/// </summary>
	public IndicesList GetMaxDistances()
	{
		var result = new IndicesList();
		int max = -1;
		for (int i = 0; i < nodes.Count; i++)
			Collect(i, result, ref max);
		return result;
	}

	public IndicesList GetMaxDistances(int from)
	{
		var result = new IndicesList();
		int max = -1;
		Collect(from, result, ref max);
		return result;
	}

	private void Collect(int from, IndicesList result, ref int max)
	{
		Calc(from);
		var dist = distCache[from];
		for (int j = 0; j < nodes.Count; j++)
		{
			if (dist[j] == null) continue;
			if (dist[j].Value > max) { max = dist[j].Value; result.Clear(); }
			if (dist[j].Value == max) result.Add(new TwoIndices(from, j));
		}
	}
}

/*
 * Grid coordinates of a cell in a dungeon room or of a room on the dungeon map. Points add and
 * subtract component-wise, scale by an integer and compare by value, so they serve as keys.
 */
using System;

namespace Config
{
	[Serializable]
	public struct Point
	{
		public int x;
		public int y;

		public Point(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public int sqrMagnitude
		{
			get { return x * x + y * y; }
		}

		public static Point operator +(Point a, Point b)
		{
			return new Point(a.x + b.x, a.y + b.y);
		}

		public static Point operator -(Point a, Point b)
		{
			return new Point(a.x - b.x, a.y - b.y);
		}

		public static Point operator -(Point a)
		{
			return new Point(-a.x, -a.y);
		}

		public static Point operator *(Point a, int k)
		{
			return new Point(a.x * k, a.y * k);
		}

		public static bool operator ==(Point a, Point b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Point a, Point b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Point && this == (Point)obj;
		}

		public override int GetHashCode()
		{
			return (x * 397) ^ y;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1})", x, y);
		}
	}
}

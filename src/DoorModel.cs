/*
 * Describes a door on a room's edge, given by the side it sits on and an index along that side, or
 * by a free grid position for special door types. The static helpers turn a door into grid points
 * for a room of the given width and height: the edge tile, the tile just inside it, the matching
 * tile on the opposite edge, and the neighbouring room's coordinate. CreateFlipped builds the same
 * door as seen from that neighbouring room.
 */
using System;

[Serializable]
public class DoorModel : DangeonObjectModel
{
	private Orientation orientation;
	private int positionIndex;
	private DoorType type;
	private bool isUsed;
	private bool isOpen = true;



	public DoorModel(Orientation orienation, int position)
	{
		orientation = orienation;
		positionIndex = position;
		type = DoorType.Door;
	}

	/// <summary>
	/// Doors built this way have Orientation.Unknown, so GetAccessPoint, GetFlippedDoorPoint,
	/// GetNextRoom and CreateFlipped throw for them, and GetDoorPoint falls back to Position.
	/// </summary>
	public DoorModel(Point position, DoorType type)
	{
		orientation = Orientation.Unknown;
		positionIndex = -1;
		((Internal.IDangeonObjectModel)this).SetPosition(position);
		this.type = type;
	}



	/// <summary>
	/// Returns the tile one step inside the room from the door; for a Right door at index 3 in a
	/// room 10 wide this is (8, 3).
	/// </summary>
	public static Point GetAccessPoint(DoorModel door, int width, int height)
	{
		switch (door.orientation)
		{
			case Orientation.Left: return new Point(1, door.positionIndex);
			case Orientation.Right: return new Point(width - 2, door.positionIndex);
			case Orientation.Top: return new Point(door.positionIndex, 1);
			case Orientation.Bottom: return new Point(door.positionIndex, height - 2);
			default: throw new Exception();
		}
	}

	/// <summary>
	/// Returns the edge tile itself; the same Right door gives (9, 3).
	/// </summary>
	public static Point GetDoorPoint(DoorModel door, int width, int height)
	{
		switch (door.orientation)
		{
			case Orientation.Left: return new Point(0, door.positionIndex);
			case Orientation.Right: return new Point(width - 1, door.positionIndex);
			case Orientation.Top: return new Point(door.positionIndex, 0);
			case Orientation.Bottom: return new Point(door.positionIndex, height - 1);
			default: return door.Position;
		}
	}

	/// <summary>
	/// Returns the tile on the opposite edge, where the door lands in the next room; the same Right
	/// door gives (0, 3).
	/// </summary>
	public static Point GetFlippedDoorPoint(DoorModel door, int width, int height)
	{
		switch (door.orientation)
		{
			case Orientation.Left: return new Point(width - 1, door.positionIndex);
			case Orientation.Right: return new Point(0, door.positionIndex);
			case Orientation.Top: return new Point(door.positionIndex, height - 1);
			case Orientation.Bottom: return new Point(door.positionIndex, 0);
			default: throw new Exception();
		}
	}

	/// <summary>
	/// Top moves to y - 1 and Bottom to y + 1, so room rows grow downward.
	/// </summary>
	public static Point GetNextRoom(DoorModel door, Point pos)
	{
		switch (door.orientation)
		{
			case Orientation.Left: return new Point(pos.x - 1, pos.y);
			case Orientation.Right: return new Point(pos.x + 1, pos.y);
			case Orientation.Top: return new Point(pos.x, pos.y - 1);
			case Orientation.Bottom: return new Point(pos.x, pos.y + 1);
			default: throw new Exception();
		}
	}



	/// <summary>
	/// Only IsOpen is copied to the new door; its IsUsed starts false.
	/// </summary>
	public DoorModel CreateFlipped()
	{
		DoorModel model = null;

		switch (orientation)
		{
			case Orientation.Left: model = new DoorModel(Orientation.Right, positionIndex); break;
			case Orientation.Right: model = new DoorModel(Orientation.Left, positionIndex); break;
			case Orientation.Top: model = new DoorModel(Orientation.Bottom, positionIndex); break;
			case Orientation.Bottom: model = new DoorModel(Orientation.Top, positionIndex); break;
		}

		if (model == null)
		{
			throw new Exception();
		}

		model.IsOpen = IsOpen;
		return model;
	}



	public DoorType Type
	{
		get { return type; }
	}

	public bool IsOpen
	{
		get { return isOpen; }
		set { isOpen = value; }
	}

	public bool IsUsed
	{
		get { return isUsed; }
		set { isUsed = value; }
	}

	/// <summary>
	/// Only a door of type None counts as a wall.
	/// </summary>
	public override bool IsWall
	{
		get { return type == DoorType.None; }
	}

	public Orientation Orientation
	{
		get { return orientation; }
	}
}

/// <summary>
/// Immutable pair of a room count and a wall percentage, set only through the constructor and read
/// through properties.
/// </summary>
[System.Serializable]
public struct WallsGenerateParams
{
	#region Script

	private int roomsCount;
	private int wallsPercent;

	public WallsGenerateParams(int roomsCount, int wallsPercent)
	{
		this.roomsCount = roomsCount;
		this.wallsPercent = wallsPercent;
	}

	public int RoomsCount
	{
		get { return roomsCount; }
	}

	public int WallsPercent
	{
		get { return wallsPercent; }
	}

	#endregion
}

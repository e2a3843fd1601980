/// <summary>
/// Declares four wall kinds, valued zero through three in declared order.
/// </summary>
public enum WallType
{
	Normal,
	Side,
	Line,
	One,
}

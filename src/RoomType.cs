/*
 * Room kinds shown by the debug minimap through RoomModel.Flag.
 */
public enum RoomType
{
	Start = 1,
	Boss,
	Treasure,
	Trader,
	ExitRoom,
	QuestTrader,
}

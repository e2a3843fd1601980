/*
 * Per-level statistics of a hero: kills, XP, rooms, barrels, health, gold, scrolls and bottles,
 * one int for each ValueType. The hero keeps three of them (current level, dungeon total and
 * record), and ProgressDialog reads and writes them through GetValue and SetValue.
 */
using System;

[Serializable]
public class StatisticsModel : BaseModel
{
	public enum ValueType
	{
		Killed,
		XP,
		Rooms,
		Barrels,
		Health,
		Gold,
		Scrolls,
		Bottles
	}

	private int[] values = new int[Enum.GetValues(typeof(ValueType)).Length];

	/// <summary>
	/// Sets every value back to 0.
	/// </summary>
	public void Reset()
	{
		values = new int[Enum.GetValues(typeof(ValueType)).Length];
	}

	public int GetValue(ValueType type)
	{
		return values[(int)type];
	}

	public void SetValue(ValueType type, int value)
	{
		values[(int)type] = value;
	}

	public int Killed
	{
		get { return GetValue(ValueType.Killed); }
		set { SetValue(ValueType.Killed, value); }
	}

	public int XP
	{
		get { return GetValue(ValueType.XP); }
		set { SetValue(ValueType.XP, value); }
	}

	public int Rooms
	{
		get { return GetValue(ValueType.Rooms); }
		set { SetValue(ValueType.Rooms, value); }
	}

	public int Barrels
	{
		get { return GetValue(ValueType.Barrels); }
		set { SetValue(ValueType.Barrels, value); }
	}

	public int Health
	{
		get { return GetValue(ValueType.Health); }
		set { SetValue(ValueType.Health, value); }
	}

	public int Gold
	{
		get { return GetValue(ValueType.Gold); }
		set { SetValue(ValueType.Gold, value); }
	}

	public int Scrolls
	{
		get { return GetValue(ValueType.Scrolls); }
		set { SetValue(ValueType.Scrolls, value); }
	}

	public int Bottles
	{
		get { return GetValue(ValueType.Bottles); }
		set { SetValue(ValueType.Bottles, value); }
	}
}

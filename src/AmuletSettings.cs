/*
 * Item settings for amulets, adding an integer array of turn values.
 */
using UnityEngine;

public class AmuletSettings : ItemSettings
{
	public int[] TurnsSettings;
}

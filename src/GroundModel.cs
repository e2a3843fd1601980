/*
 * Floor tile under one room cell; ViewIndex tells the wall shape around it and RandomIndex picks a
 * sprite variant.
 */
using System;

[Serializable]
public class GroundModel : DangeonObjectModel
{
	private int viewIndex;
	private int randomIndex = Utils.Random.Next();

	public int ViewIndex { get { return viewIndex; } set { viewIndex = value; } }
	public int RandomIndex { get { return randomIndex; } }
}

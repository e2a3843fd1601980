/*
 * Base model for anything placed in a room. On creation it gets a random Index, a random
 * quarter-turn orientation and random X and Y flips. Type flags default to false for subclasses to
 * override. Position starts at (-1, -1) and changes only through the explicit
 * IDangeonObjectModel.SetPosition.
 */
using System;
using UnityEngine;

[Serializable]
public class DangeonObjectModel : BaseModel, Internal.IDangeonObjectModel
{
	private int orientaton;
	private bool flipX;
	private bool flipY;
	private int index;
	private bool isRise;
    private Point position = new Point(-1, -1);

	public DangeonObjectModel() {
		index = Utils.Random.Next();
		// Rolls 1 to 3 give 90, 180 and 270 degrees and 0 leaves 0, so each orientation has a
		// one-in-four chance.
		switch (Utils.Random.Next(0, 4)) { 
			case 1:
				orientaton = 90;
				break;
			case 2:
				orientaton = 180;
				break;
			case 3:
				orientaton = 270;
				break;
		}
		if (Utils.Random.Next(0, 2) == 1)
			flipX = true;
		if (Utils.Random.Next(0, 2) == 1)
			flipY = true;
	}

	public int Orientaton
	{
		get { return orientaton; }
	}
	public bool FlipX
	{
		get { return flipX; }
	}
	public bool FlipY
	{
		get { return flipY; }
	}
	public int Index
	{
		get { return index; }
		set { index = value; }
	}

	public Point Position
	{
        get { return position; }
	}
	/// <summary>
	/// Explicit implementation, so callers must cast to the interface to move an object.
	/// </summary>
	void Internal.IDangeonObjectModel.SetPosition(Point pos)
	{
		position = pos;
	}

	public virtual bool IsWall
	{
		get { return false; }
	}
	public virtual bool IsObstacle
	{
		get { return false; }
	}
	public virtual bool IsUnit
	{
		get { return false; }
	}
	public virtual bool IsPlayer
	{
		get { return false; }
	}
	public virtual bool IsNpc
	{
		get { return false; }
	}
	public virtual bool IsBullet
	{
		get { return false; }
	}
	public virtual bool IsItem
	{
		get { return false; }
	}
	public virtual bool IsGhost
	{
		get { return false; }
	}
	public virtual bool IsDead
	{
		get { return false; }
	}

	public bool IsRise
	{
		get { return isRise; }
		set { isRise = value; }
	}
}

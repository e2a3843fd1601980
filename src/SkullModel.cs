/*
 * Serializable flags for a skull, existing and visible, both true by default and read by the Skull
 * view.
 */
using System;

[Serializable]
public class SkullModel : DangeonObjectModel
{
	private bool isExists = true;
	private bool isVisible = true;



	public bool IsExists
	{
		get { return isExists; }
		set { isExists = value; }
	}

	public bool IsVisible
	{
		get { return isVisible; }
		set { isVisible = value; }
	}
}

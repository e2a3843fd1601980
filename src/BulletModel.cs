/*
 * A dungeon object model that always reports itself as a bullet, with Empty as a shared blank
 * instance.
 */
using UnityEngine;

[System.Serializable]
public class BulletModel : DangeonObjectModel
{
	[RuntimeStatic] public static readonly BulletModel Empty = new BulletModel();

	public override bool IsBullet
	{
		get
		{
			return true;
		}
	}
}

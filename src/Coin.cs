/*
 * Animates a spinning coin. Awake picks a random spin axis and a random starting roll of 0 to 90
 * degrees, Update spins the child mesh around the coin's position, and Alpha pushes transparency
 * to every mesh material.
 */
using UnityEngine;

public class Coin : GameBehaviour
{
	[System.NonSerialized] public Vector3 Offset;
	[System.NonSerialized] public Vector3 OffsetDirection;

	private MeshRenderer mesh;
	private float alpha;
	private Vector3 rotationDir;

	protected override void Awake()
	{
		base.Awake();
		
		mesh = GetComponentInChildren<MeshRenderer>();

		// Each component is from 0 to 1 before normalizing, so the axis leans into the positive
		// octant.
		rotationDir = new Vector3(Utils.Random.NextSingle(0.0f, 1.0f), Utils.Random.NextSingle(0.0f, 1.0f), Utils.Random.NextSingle(0.0f, 1.0f)).normalized;
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, Utils.Random.NextSingle(0.0f, 90.0f));
	}
	
	protected override void Update()
	{		
		base.Update();

		// The mesh turns at 1000 degrees per second of game time.
		mesh.transform.RotateAround(transform.position, rotationDir, Time.deltaTime * 1000.0f);
	}

	public float Alpha
	{
		get
		{
			return alpha; 
		}
		set
		{
			alpha = value;
			foreach(Material material in mesh.materials)
			{
				Utils.SetAlpha(material, alpha);
			}
		}
	}
}

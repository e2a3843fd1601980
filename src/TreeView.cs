/*
 * Sits on forest wall prefabs. While Wind is on, Update sways the tree about its local Z axis, a
 * few degrees to each side, with a random phase so neighbouring trees do not move together.
 */
using UnityEngine;

public class TreeView : GameBehaviour
{
	private float phase;
	private Vector3 baseAngles;

	public bool Wind { get; set; }

	protected override void Start()
	{
		base.Start();
		phase = Utils.Random.NextSingle(0, 10);
		baseAngles = transform.localEulerAngles;
	}

	protected override void Update()
	{
		base.Update();
		if (Wind)
		{
			transform.localEulerAngles = baseAngles + new Vector3(0, 0, 3 * Mathf.Sin(Time.time + phase));
		}
	}
}

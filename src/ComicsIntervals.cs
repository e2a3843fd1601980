/*
 * Holds inspector-set times, in seconds, that Comics uses as skip points for clicks.
 */
using UnityEngine;

public class ComicsIntervals : GameBehaviour
{
	[SerializeField] private float[] intervals;

	public float[] Intervals
	{
		get
		{
			return intervals;
		}
	}
}

/*
 * Holds the control points of a curve set in the inspector and gives them out as a Spline, built
 * once on first use. Users copy that Spline before changing its points.
 */
using UnityEngine;

public class SplineMaker : MonoBehaviour
{
	[SerializeField]
	private Vector3[] points;

	private Spline spline;

	public Spline Spline
	{
		get
		{
			if (spline == null)
			{
				spline = new Spline(points.Length);
				for (int i = 0; i < points.Length; i++)
				{
					spline[i] = points[i];
				}
			}
			return spline;
		}
	}
}

/*
 * A Catmull-Rom curve through a list of points, passing through every point, the first and last
 * included. Length is the curve's length and GetPoint takes a distance along it, so equal steps of
 * distance move equally far. The length table is rebuilt after any point changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spline
{
	/// <summary>
	/// Straight pieces each segment is measured in.
	/// </summary>
	private const int steps = 16;

	private Vector3[] points;
	/// <summary>
	/// Distance from the start to each sample; sample i lies at segment i / steps, parameter
	/// (i % steps) / steps.
	/// </summary>
	private float[] lengths;
	private bool isDirty = true;

	public Spline(int n)
	{
		points = new Vector3[n];
	}

	public Spline(Spline spline)
	{
		points = (Vector3[])spline.points.Clone();
	}

	public Vector3 this[int index]
	{
		get { return points[index]; }
		set
		{
			points[index] = value;
			isDirty = true;
		}
	}

	public int Count
	{
		get { return points.Length; }
	}

	public float Length
	{
		get
		{
			UpdateLengths();
			return lengths[lengths.Length - 1];
		}
	}

	/// <summary>
	/// The point at the given distance from the start, clamped to the ends of the curve.
	/// </summary>
	public Vector3 GetPoint(float distance)
	{
		if (points.Length < 2)
		{
			return points.Length == 0 ? Vector3.zero : points[0];
		}

		UpdateLengths();

		if (distance <= 0)
		{
			return points[0];
		}
		if (distance >= lengths[lengths.Length - 1])
		{
			return points[points.Length - 1];
		}

		// The first sample past the distance; the point lies between it and the one before.
		int low = 0;
		int high = lengths.Length - 1;
		while (low < high)
		{
			int mid = (low + high) / 2;
			if (lengths[mid] < distance)
			{
				low = mid + 1;
			}
			else
			{
				high = mid;
			}
		}

		int i = Mathf.Max(1, low);
		float piece = lengths[i] - lengths[i - 1];
		float k = piece > 0 ? (distance - lengths[i - 1]) / piece : 0;
		float t = (i - 1 + k) / steps;

		int segment = Mathf.Min((int)t, points.Length - 2);
		return GetSegmentPoint(segment, t - segment);
	}

	/// <summary>
	/// Point at parameter t (0..1) of the segment from points[segment] to points[segment + 1]. The
	/// end points are repeated past the ends of the list.
	/// </summary>
	private Vector3 GetSegmentPoint(int segment, float t)
	{
		Vector3 p0 = points[Mathf.Max(segment - 1, 0)];
		Vector3 p1 = points[segment];
		Vector3 p2 = points[segment + 1];
		Vector3 p3 = points[Mathf.Min(segment + 2, points.Length - 1)];

		float t2 = t * t;
		float t3 = t2 * t;

		return 0.5f * ((2f * p1)
			+ (p2 - p0) * t
			+ (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2
			+ (3f * p1 - p0 - 3f * p2 + p3) * t3);
	}

	private void UpdateLengths()
	{
		if (!isDirty)
		{
			return;
		}

		int segments = Mathf.Max(points.Length - 1, 0);
		lengths = new float[segments * steps + 1];

		if (segments > 0)
		{
			Vector3 previous = points[0];
			for (int i = 1; i < lengths.Length; i++)
			{
				int segment = Mathf.Min((i - 1) / steps, segments - 1);
				Vector3 point = GetSegmentPoint(segment, (float)(i - segment * steps) / steps);
				lengths[i] = lengths[i - 1] + (point - previous).magnitude;
				previous = point;
			}
		}

		isDirty = false;
	}
}

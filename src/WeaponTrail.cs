/*
 * A trail left behind a swung weapon. It counts as alive while its object keeps moving and for
 * lifeTime seconds after it last moved, while the trail would still be fading out.
 */
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
	[SerializeField]
	private float lifeTime = 0.5f;

	private Vector3 lastPosition;
	private float lastMoveTime = float.MinValue;

	public bool IsAlive()
	{
		return Time.time - lastMoveTime < lifeTime;
	}

	private void OnEnable()
	{
		lastPosition = transform.position;
	}

	private void Update()
	{
		Vector3 position = transform.position;
		if (position != lastPosition)
		{
			lastPosition = position;
			lastMoveTime = Time.time;
		}
	}
}

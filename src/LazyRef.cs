/*
 * A serialized Resources path; each Load call instantiates a new copy, or returns null when
 * nothing loads.
 */
using UnityEngine;
using System;

[Serializable]
public class LazyRef
{
	[SerializeField] private string path = string.Empty;

	public GameObject Load()
	{
		UpdateRef();

		GameObject prefab = Resources.Load<GameObject>(path);
		if(prefab != null)
		{
			return UnityEngine.Object.Instantiate(prefab);
		}

		return null;
	}

	public void UpdateRef()
	{

	}
}

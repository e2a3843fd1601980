/*
 * Generic pool that reuses inactive clones of a GameObject or component prefab. The public
 * GetAsset checks at run time whether the prefab is a GameObject and routes to the matching
 * private overload. Each overload scans its own list from a saved index for an inactive clone,
 * drops entries whose objects were destroyed, and instantiates a new clone only when none is free.
 * Both lists share the one index. A clone handed out is detached to the scene root and activated,
 * and it becomes free again once deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class ObjectPool<T> where T: UnityEngine.Object
{
	private T GetAsset(GameObject asset)
	{
		GameObject result = null;

		if (gameObjectAssets == null)
		{
			gameObjectAssets = new List<GameObject>();
		}
		else
		{
			for (int i = 0; i < gameObjectAssets.Count; i++)
			{
				index = index % gameObjectAssets.Count;
				if (gameObjectAssets[index] == null)
				{
					gameObjectAssets.RemoveAt(index);
					continue;
				}
				else if (!gameObjectAssets[index].activeSelf)
				{
					result = gameObjectAssets[index];
					break;
				}
				index++;
			}
		}
		if (result == null)
		{
			result = (GameObject)UnityEngine.Object.Instantiate(asset);
			gameObjectAssets.Add(result);
		}

		result.transform.SetParent(null, false);
		result.SetActive(true);

		return result as T;
	}

	private T GetAsset(Component asset)
	{
		Component result = null;

		if (componentAssets == null)
		{
			componentAssets = new List<Component>();
		}
		else
		{
			for (int i = 0; i < componentAssets.Count; i++)
			{
				index = index % componentAssets.Count;
				if (componentAssets[index] == null)
				{
					componentAssets.RemoveAt(index);
					continue;
				}
				else if (!componentAssets[index].gameObject.activeSelf)
				{
					result = componentAssets[index];
					break;
				}
				index++;
			}
		}
		if (result == null)
		{
			result = (Component)UnityEngine.Object.Instantiate(asset);
			componentAssets.Add(result);
		}

		result.transform.SetParent(null, false);
		result.gameObject.SetActive(true);

		return result as T;
	}

	public T GetAsset(T asset)
	{
		GameObject go = asset as GameObject;

		if (go != null)
		{
			return GetAsset(go);
		}

		return GetAsset(asset as Component);
	}

	public ObjectPool()
	{
	}


	private List<GameObject> gameObjectAssets;
	private List<Component> componentAssets;
	private int index;
}

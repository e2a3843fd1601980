/*
 * Pools clones of a component prefab. GetInstance reuses an inactive clone or makes a new one,
 * then detaches it to the scene root, activates it and calls OnReset. The pool is stored on the
 * original and shared by all its clones, so a deactivated clone becomes free again.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicBehaviour : GameBehaviour
{
	private Manager manager;


	private void Prepare()
	{
		transform.SetParent(null, false);
		gameObject.SetActive(true);

		OnReset();
	}
	protected virtual void OnReset()
	{
	}
	public static T GetInstance<T>(T original) where T: DynamicBehaviour
	{
		if (original.manager == null)
		{
			original.manager = new Manager();
		}
		return (T)original.manager.GetAsset(original);
	}

	private class Manager
	{
		public DynamicBehaviour GetAsset(DynamicBehaviour asset)
		{
			DynamicBehaviour result = null;

			if (assets == null)
			{
				assets = new List<DynamicBehaviour>();
			}
			else
			{
				for (int i = 0; i < assets.Count; i++)
				{
					// The index is kept between calls, so each search resumes at the clone handed
					// out last time.
					index = index % assets.Count;

					if (assets[index] == null)
					{
						assets.RemoveAt(index);
						continue;
					}
					else if (!assets[index].gameObject.activeSelf)
					{
						result = assets[index];
						break;
					}
					index++;
				}
			}
			if (result == null)
			{
				result = (DynamicBehaviour)Instantiate(asset);
				assets.Add(result);
			}

			result.manager = this;
			result.Prepare();

			return result;
		}
		public Manager()
		{
		}


		private List<DynamicBehaviour> assets;
		private int index;
	}
}

/*
 * A particle effect laid over an item's mesh. UpdateMeshEffect binds it to the object whose mesh it
 * covers; IsActive switches the effect's object on or off.
 */
using UnityEngine;

public class PSMeshRendererUpdater : MonoBehaviour
{
	private GameObject meshObject;
	private bool isActive = true;

	public bool IsActive
	{
		get { return isActive; }
		set
		{
			isActive = value;
			gameObject.SetActive(value);
		}
	}

	public void UpdateMeshEffect(GameObject meshObject)
	{
		this.meshObject = meshObject;
	}
}

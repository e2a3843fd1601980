/*
 * Closes the enclosing escape-closable dialog when a pointer is released directly on this object,
 * not a child, such as a backdrop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class CloseOnClick : GameBehaviour, IPointerDownHandler, IPointerUpHandler
{
	#region IPointerDownHandler, IPointerUpHandler
	/// <summary>
	/// Kept because Unity sends pointer-up only to an object that handled pointer-down.
	/// </summary>
	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{

	}
	
	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
		var dialog = GetComponentInParent<Dialog>();
		if (dialog != null && dialog.IsEscapeClose)
		{
			if (eventData.pointerCurrentRaycast.gameObject == gameObject)
			{
				dialog.Close();
			}
		}
	}
	#endregion
}

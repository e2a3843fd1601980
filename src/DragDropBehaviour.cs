/*
 * Makes a scene piece draggable, with other pieces acting as drop targets. A drag starts once the
 * pointer moves 10 pixels from the press point, and only if no glide is running and OnBeginDrag
 * does not cancel. While dragging, the piece follows the pointer and the target under it gets
 * OnDropOverBegin and OnDropOverEnd. On release the target's OnDrop decides whether the piece
 * stays or glides back to its start. Focus loss or a cancel event snaps it back. Update drives the
 * glide and sets the cursor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragDropBehaviour : GameBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, ICancelHandler, IPointerEnterHandler, IPointerExitHandler
{
	public virtual bool IsDragAllowed
	{
		get
		{
			return isDragAllowed;
		}
	}
	public virtual bool IsDropAllowed
	{
		get
		{
			return isDropAllowed;
		}
	}
	public bool IsMoving
	{
		get
		{
			// moveTicks is the glide progress from 0 to 1; -1 means no glide is running.
			return moveTicks >= 0.0f;
		}
	}
	public bool IsDragging
	{
		get
		{
			return isDragging;
		}
	}



	private void OnApplicationFocus(bool focus)
	{
		if (focus == false)
		{
			if (isDragging)
			{
				EndDrop(cancelPosition, false);
			}
		}
	}

	void ICancelHandler.OnCancel(BaseEventData eventData)
	{
		if (isDragging)
		{
			EndDrop(cancelPosition, false);
		}
	}
	/// <summary>
	/// A new press or drag start while a drag is still open first closes the old drag as a release.
	/// </summary>
	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		if (isDragging)
		{
			((IEndDragHandler)this).OnEndDrag(eventData);
		}
	}

	void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
	{
		if (isDragging)
		{
			((IEndDragHandler)this).OnEndDrag(eventData);
		}
	}

	/// <summary>
	/// Returns the first drop-allowed piece among the raycast hits, skipping the object the press
	/// landed on so the dragged piece is not its own target.
	/// </summary>
	private DragDropBehaviour GetDropObject(PointerEventData eventData)
	{
		List<RaycastResult> rayCast = new List<RaycastResult>();

		EventSystem.current.RaycastAll(eventData, rayCast);

		foreach (RaycastResult i in rayCast)
		{
			if (i.gameObject == eventData.pointerPressRaycast.gameObject)
			{
				continue;
			}

			DragDropBehaviour behaviour = i.gameObject.GetComponent<DragDropBehaviour>();

			if (behaviour != null)
			{
				if (behaviour.IsDropAllowed)
				{
					return behaviour;
				}
			}
		}

		return null;
	}
	void IDragHandler.OnDrag(PointerEventData eventData)
	{
		if (isDragging)
		{
			// Pointer travel in world space is divided by the parent's scale taken at drag start
			// to get local units, then added to the start position; with a lossy scale of 2, one
			// world unit of travel moves the piece 0.5 locally.
			Vector3 delta = Game.MainCamera.ScreenToWorldPoint(eventData.position) - Game.MainCamera.ScreenToWorldPoint(eventData.pressPosition);
			transform.localPosition = endPosition + new Vector3(delta.x / dragScale.x, delta.y / dragScale.y, delta.z / dragScale.z);

			OnDrag();

			DragDropBehaviour newDropOverObject = GetDropObject(eventData);

			if (newDropOverObject != dropOverObject)
			{
				if (dropOverObject != null)
				{
					dropOverObject.OnDropOverEnd(new DropEventArgs(gameObject, false));
				}
				dropOverObject = newDropOverObject;
				if (dropOverObject != null)
				{
					dropOverObject.OnDropOverBegin(new DropEventArgs(gameObject, false));
				}
			}
		}
		else if (IsDragAllowed)
		{
			if (moveTicks < 0.0f)
			{
				if ((eventData.pressPosition - eventData.position).magnitude >= 10.0f)
				{
					CancelEventArgs e = new CancelEventArgs(false);
					cancelPosition = transform.localPosition;
					OnBeginDrag(e);
					if (!e.IsCancel)
					{
						endPosition = transform.localPosition;
						dragScale = transform.parent != null ? transform.parent.lossyScale : Vector3.one;
						isDragging = true;
					}
				}
			}
		}
	}
	void IEndDragHandler.OnEndDrag(PointerEventData eventData)
	{
		if (isDragging)
		{
			bool isCancel = true;
			// The target can set IsCancel on the drop arguments to refuse the drop, and the piece
			// then glides back; with no target the drop counts as cancelled.
			if (dropOverObject != null)
			{
				dropOverObject.OnDropOverEnd(EventArgs.Empty);
				DropEventArgs e = new DropEventArgs(gameObject, false);
				dropOverObject.OnDrop(e);
				isCancel = e.IsCancel;
				dropOverObject = null;
			}

			OnEndDrag(EventArgs.Empty);

			if (isCancel)
			{
				EndDrop(cancelPosition, true);
			}
			else
			{
				EndDrop(transform.localPosition, false);
			}
		}
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		isPointerOver = true;
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		isPointerOver = false;
	}

	private void EndDrop(Vector3 pos, bool move)
	{
		if (isDragging)
		{
			if (move)
			{
				Move(pos);
			}
			else
			{
				transform.localPosition = pos;
			}
			isDragging = false;

			if (dropOverObject != null)
			{
				dropOverObject.OnDropOverEnd(EventArgs.Empty);
				dropOverObject = null;
			}
		}
	}
	public void Move(Vector3 pos, bool fast = false)
	{
		endPosition = pos;
		beginPosition = transform.localPosition;
		// Moves of more than one unit glide; shorter ones, or fast moves, jump at once.
		if ((endPosition - beginPosition).magnitude > 1.0f && fast == false)
		{
			moveTicks = 0.0f;
		}
		else
		{
			transform.localPosition = endPosition;
			moveTicks = -1.0f;
		}
	}

	protected override void Update()
	{
		base.Update();

		if (moveTicks >= 0.0f)
		{
			const float time = 0.25f;

			// Progress rises by deltaTime/0.25, so a glide lasts a quarter second; at 60 frames
			// per second each frame adds about 0.067.
			moveTicks = moveTicks + Time.deltaTime / time;
			if (moveTicks >= 1.0f)
			{
				moveTicks = -1.0f;
				transform.localPosition = endPosition;
			}
			else
			{
				// Only x and y are eased; z stays at its value from the start of the glide.
				transform.localPosition = new Vector3(Utils.Serp2(beginPosition.x, endPosition.x, moveTicks), Utils.Serp2(beginPosition.y, endPosition.y, moveTicks), beginPosition.z);
			}
		}
		if (isDragging)
		{
			Game.Cursors.Drag.Apply();
		}
		else if (isPointerOver && IsDragAllowed)
		{
			Game.Cursors.Hand.Apply();
		}
	}

	protected virtual void OnBeginDrag(CancelEventArgs e)
	{
	}
	protected virtual void OnDrag()
	{
	}
	protected virtual void OnEndDrag(EventArgs e)
	{
	}
	protected virtual void OnDropOverBegin(DropEventArgs e)
	{
	}
	protected virtual void OnDropOverEnd(EventArgs e)
	{
	}
	protected virtual void OnDrop(DropEventArgs e)
	{
	}


	[SerializeField]
	private bool isDragAllowed = true;
	[SerializeField]
	private bool isDropAllowed = true;

	private Vector3 beginPosition;
	private Vector3 endPosition;
	private Vector3 cancelPosition;
	private Vector3 dragScale;
	private float moveTicks = -1.0f;
	private bool isDragging;
	private bool isPointerOver;
	private DragDropBehaviour dropOverObject;
}

/*
 * Argument types for the drag-and-drop callbacks: a shared empty instance, a cancellable variant
 * whose IsCancel handlers may set, and a drop variant carrying the dragged object.
 */
using UnityEngine;

public class EventArgs
{
	[RuntimeStatic()]
	public static readonly EventArgs Empty = new EventArgs();
}
public class CancelEventArgs : EventArgs
{
	public bool IsCancel
	{
		get;
		set;
	}

	public CancelEventArgs(bool isCancel)
	{
		IsCancel = isCancel;
	}
}
public class DropEventArgs : CancelEventArgs
{
	public GameObject DragObject
	{
		get;
		private set;
	}

	public DropEventArgs(GameObject dragObject, bool isCancel) : base(isCancel)
	{
		DragObject = dragObject;
	}
}

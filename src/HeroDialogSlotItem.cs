/*
 * Forwards drag permission checks and drag and drop events from an item to the nearest
 * HeroDialogSlot above it, after the base DragDropBehaviour handling runs, and turns pointer
 * clicks into single or double click calls on that slot. The slot is looked up with
 * GetComponentInParent on every call rather than cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class HeroDialogSlotItem: DragDropBehaviour, IPointerClickHandler {

	public override bool IsDragAllowed {
		get {
			return GetComponentInParent<HeroDialogSlot>().IsDragAllowed;
		}
	}

	public override bool IsDropAllowed {
		get {
			return GetComponentInParent<HeroDialogSlot>().IsDropAllowed;
		}
	}

	protected override void OnBeginDrag(CancelEventArgs e) {
		base.OnBeginDrag(e);
		GetComponentInParent<HeroDialogSlot>().OnBeginDrag(e);
	}

	protected override void OnEndDrag(EventArgs e) {
		base.OnEndDrag(e);
		GetComponentInParent<HeroDialogSlot>().OnEndDrag(e);
	}

	protected override void OnDropOverBegin(DropEventArgs e) {
		base.OnDropOverBegin(e);
		GetComponentInParent<HeroDialogSlot>().OnDropOverBegin(e);
	}

	protected override void OnDropOverEnd(EventArgs e) {
		base.OnDropOverEnd(e);
		GetComponentInParent<HeroDialogSlot>().OnDropOverEnd(e);
	}

	protected override void OnDrop(DropEventArgs e) {
		base.OnDrop(e);
		GetComponentInParent<HeroDialogSlot>().OnDrop(e);
	}

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData) {
		// A click counts only if the pointer moved less than 10 pixels since the press and no drag
		// is running, so releasing a short drag does not also click.
		if ((eventData.pressPosition - eventData.position).magnitude < 10 && !IsDragging) {
			if (eventData.clickCount == 1) {
				GetComponentInParent<HeroDialogSlot>().OnClick();
			} else if (eventData.clickCount == 2) {
				// A second click becomes a double click only when under 0.5 seconds of real time
				// separate now from the event's clickTime; click counts above two do nothing.
				float timeDelta = Time.realtimeSinceStartup - eventData.clickTime;
				if (timeDelta < 0.5f) {
					GetComponentInParent<HeroDialogSlot>().OnDoubleClick();
				}
			}
		}
	}

}

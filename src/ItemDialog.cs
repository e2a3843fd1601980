/*
 * Shows one item, or two items side by side for comparison. With only a left item, the left body
 * is centred, keeps neutral bonus colours and shows its own close button. With a right item too,
 * the left body moves to x = -172 and each of its two bonus lines turns red when lower than the
 * right item's, or green when higher. Colours change only when the two bonus texts match. The
 * close button moves to the right body. The public DragSlot and DropSlot are cleared when the
 * dialog closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemDialog: Dialog {

	[SerializeField]
	private ItemDialogBody left;
	[SerializeField]
	private ItemDialogBody right;

    private RectTransform leftTransform;

    public HeroDialogSlot DragSlot;
    public HeroDialogSlot DropSlot;

    protected override void Awake() {
		base.Awake();
        leftTransform = left.GetComponent<RectTransform>();
    }

	/// <summary>
	/// Layout and colours are worked out here, so LeftItem and RightItem need to be set before the
	/// dialog opens for the comparison to match them.
	/// </summary>
	protected override void OnOpening() {
        base.OnOpening();
        if (RightItem == null)
        {
            // init left body as center
            leftTransform.localPosition = new Vector3(0, leftTransform.localPosition.y, leftTransform.localPosition.z);
            left.FirstBonusColor = new Color(1, 0.95686275F, 0.8F, 1);
            left.SecondBonusColor = new Color(1, 0.95686275F, 0.8F, 1);
            left.CloseButton.gameObject.SetActive(true);
            right.CloseButton.gameObject.SetActive(false);
        }
        else
        {
            // init left body as free with colors comparision
            leftTransform.localPosition = new Vector3(-172, leftTransform.localPosition.y, leftTransform.localPosition.z);

            // Values are compared only for the same bonus text. For example, left 5 against right
            // 8 with equal texts gives red, and 9 against 8 gives green. Different texts, or equal
            // values, give the neutral colour.
            Boolean firstTextsIsEqual = LeftItem.FirstBonusText == RightItem.FirstBonusText;
            Boolean secondTextsIsEqual = LeftItem.SecondBonusText == RightItem.SecondBonusText;

            if (LeftItem.FirstBonusValue < RightItem.FirstBonusValue && firstTextsIsEqual)
            {
                left.FirstBonusColor = Color.red;
            } else if (LeftItem.FirstBonusValue > RightItem.FirstBonusValue && firstTextsIsEqual)
            {
                left.FirstBonusColor = Color.green;
            }
            else
            {
                left.FirstBonusColor = new Color(1, 0.95686275F, 0.8F, 1);
            }

            if (LeftItem.SecondBonusValue < RightItem.SecondBonusValue && secondTextsIsEqual)
            {
                left.SecondBonusColor = Color.red;
            } else if (LeftItem.SecondBonusValue > RightItem.SecondBonusValue && secondTextsIsEqual)
            {
                left.SecondBonusColor = Color.green;
            }
            else
            {
                left.SecondBonusColor = new Color(1, 0.95686275F, 0.8F, 1);
            }

            left.CloseButton.gameObject.SetActive(false);
            right.CloseButton.gameObject.SetActive(true);

        }
	}

	protected override void OnClosing() {
        base.OnClosing();
        left.OnClosed();
		right.OnClosed();

        DragSlot = null;
        DropSlot = null;
	}

    public ItemModel LeftItem {
		get {
			return left.Item;
		}
		set {
			// A non-null item shows the body and then assigns it; null clears the body's Item and
			// then hides it.
			if (value != null) {
				left.gameObject.SetActive(true);
				left.Item = value;
			} else {
				left.Item = value;
				left.gameObject.SetActive(false);
			}
		}
	}

	public ItemModel RightItem {
		get {
			return right.Item;
		}
		set {
			if (value != null) {
				right.gameObject.SetActive(true);
				right.Item = value;
			} else {
				right.Item = value;
				right.gameObject.SetActive(false);
			}
		}
	}

	public Button CloseButton {
		get {
			// The right close button is active only in the two-item layout, so this returns
			// whichever button OnOpening made visible.
			if (right.CloseButton.gameObject.activeSelf){
				return right.CloseButton;
			}
			return left.CloseButton;
		}
	}

	public Button AcceptButton {
		get {
			// Always the left body's button, in either layout.
			return left.AcceptButton;
		}
	}

}

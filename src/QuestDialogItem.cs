/*
 * Shows one entry in the quest conversation. Setting Text resizes the entry to the text's
 * preferred height plus padding, never below minimumHeight, and moves the frame. QuestDialog
 * stacks entries using Top and Height. OnReset makes a reused entry invisible and clears its
 * image, and Update then fades it in over 0.35 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestDialogItem : DynamicBehaviour
{
	#region Fields and properties (inspector)

	[SerializeField] private Text text;
	[SerializeField] private Image image;
	[SerializeField] private float verticalPadding;
	[SerializeField] private float minimumHeight;
	[SerializeField] private RectTransform frame;

	#endregion



	#region Fields and properties

	private RectTransform rectTransform;
	private CanvasGroup canvas;

	public string Text
	{
		get
		{
			if (text != null)
			{
				return text.text;
			}
			return string.Empty;
		}

		set
		{
			if (text != null)
			{
				text.text = value;
				// For example, with padding 20 and minimum 60, a preferred height of 30 gives 60,
				// and a preferred height of 100 gives 120.
				rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, Mathf.Max(minimumHeight, text.preferredHeight + verticalPadding));
			}

			if (frame != null)
			{
				// The frame sits at half the height, rounded, but never less than 87 down: a
				// height of 240 gives -120, and a height of 120 gives -87.
				frame.anchoredPosition3D = new Vector3(frame.anchoredPosition3D.x, -Mathf.Round(Mathf.Max(87, rectTransform.sizeDelta.y * 0.5f)), frame.anchoredPosition3D.z);
			}
		}
	}

	public Sprite Image
	{
		get
		{
			if (image != null)
			{
				return image.sprite;
			}

			return null;
		}

		set
		{
			if (image != null)
			{
				image.sprite = value;
			}
		}
	}

	public float Top
	{
		get
		{
			return rectTransform.anchoredPosition.y;
		}

		set
		{
			// Only y changes here; z is reset to 0.
			rectTransform.anchoredPosition3D = new Vector3(rectTransform.anchoredPosition.x, value, 0);
		}
	}

	public float Height
	{
		get
		{
			return rectTransform.rect.height;
		}
	}

	#endregion



	#region Methods

	protected override void Awake()
	{
		base.Awake();

		rectTransform = GetComponent<RectTransform>();
		canvas = GetComponent<CanvasGroup>();
	}

	protected override void OnReset()
	{
		base.OnReset();

		canvas.alpha = 0;
		Image = null;
	}

	protected override void Update()
	{
		base.Update();

		canvas.alpha = Mathf.Min(1, canvas.alpha + Time.deltaTime / 0.35f);
	}

	#endregion
}

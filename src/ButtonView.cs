/*
 * Gives a Button hover, press and disabled feedback through a private material and an added
 * Canvas. Awake shares one material with the button and its child graphics, and the pointer
 * handlers only set flags; Update turns those flags into eased targets for brightening, shrinking
 * on press and desaturation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonView : GameBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
	#region public
	public bool IsEnabled = true;
	#endregion
	
	#region protected
	protected override void Awake()
	{
		base.Awake ();

		additiveFactor = new FloatValue(0, 0.2f, Utils.Serp2);
		offsetFactor = new FloatValue(1, 0.2f, Utils.Serp2);
		enableFactor = new FloatValue (1, 0.2f, Utils.Lerp);
		// The last* copies hold what was already applied, so the material and scale are touched
		// only when a value changes.
		lastAdditiveFactor = additiveFactor.Value;
		lastOffsetFactor = offsetFactor.Value;
		button = GetComponent<Button>();
		material = new Material(Game.Shaders.Sprites);
		if (button.image != null)
		{
			button.image.material = material;
		}
		foreach (Image image in GetComponentsInChildren<Image>())
		{
			image.material = material;
		}
		foreach (Text text in GetComponentsInChildren<Text>())
		{
			text.material = material;
		}
		button.transition = Selectable.Transition.None;
		button.onClick.AddListener(OnClick);
	
		// The added Canvas lets Update turn pixel-perfect rendering off while the button is
		// scaled.
		canvas = gameObject.AddComponent<Canvas>();
		gameObject.AddComponent<GraphicRaycaster>();
	}

	private void OnClick()
	{
		Game.Settings.Sound.GUI.Click.Play();
	}

	private void OnEnable()
	{
		// Re-enabling restarts highlight and scale at rest, and a disabled button starts fully
		// desaturated instead of fading out.
		additiveFactor.BeginValue = 0;
		offsetFactor.BeginValue = 1;
		if (!button.interactable || !IsEnabled)
		{
			enableFactor.BeginValue = 0f;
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
	
	public void OnPointerDown(PointerEventData eventData)
	{
		isPointerDown = true;
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		isPointerDown = false;
	}

	protected override void Update()
	{
		base.Update ();
	
		if (isPointerOver && button.interactable)
		{
			additiveFactor.EndValue = 0.35f;
			if (Game.Cursors != null) Game.Cursors.Click.Apply();
		}
		else
		{
			additiveFactor.EndValue = 0f;
		}
		
		if (isPointerDown && isPointerOver && button.interactable)
		{
			offsetFactor.EndValue = 0.95f;
		}
		else
		{
			offsetFactor.EndValue = 1f;
		}

		if (button.interactable && IsEnabled)
		{
			enableFactor.EndValue = 1f;
		}
		else
		{
			enableFactor.EndValue = 0f;
		}

		// enableFactor 0 maps to saturation 0.15 and 1 to full saturation, so disabled buttons
		// stay faintly colored.
		Utils.SetSaturate(material, Utils.Serp2(0.15f, 1f, enableFactor.Value));
	

		var value = additiveFactor.Value;
		if (value != lastAdditiveFactor)
		{
			Utils.SetAdditiveFactor(material, value);
			lastAdditiveFactor = value;
		}

		if (offsetFactor.Value != 1)
		{
			canvas.overridePixelPerfect = true;
			canvas.pixelPerfect = false;
		}
		else
		{
			canvas.overridePixelPerfect = false;
		}

		value = offsetFactor.Value;
		if (value != lastOffsetFactor)
		{
			// Scale changes by the difference from the last applied value, so any scale set
			// elsewhere is kept: pressing from 1 to 0.95 takes 0.05 off each axis of a 1.2 scale,
			// giving 1.15.
			var factor = value - lastOffsetFactor;
			transform.localScale = new Vector3(transform.localScale.x + factor, transform.localScale.y + factor, transform.localScale.z + factor);
			lastOffsetFactor = value;
		}
	}
	#endregion
	
	#region private
	private Material material;
	private Button button;
	private FloatValue additiveFactor;
	private FloatValue offsetFactor;
	private FloatValue enableFactor;
	private float lastAdditiveFactor;
	private float lastOffsetFactor;
	private bool isPointerOver;
	private bool isPointerDown;
	private Canvas canvas;
	#endregion
}

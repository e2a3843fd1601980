/*
 * Checkbox state with a change event, fading a check mark toward that state each frame; clicks
 * toggle it only when isAuto is set, otherwise the owner sets IsChecked through Button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CheckBox: GameBehaviour
{
	#region public
	public event Action<bool> onValueChanged;
	public Button Button
	{
		get
		{
			return button;
		}
	}
	public bool IsChecked
	{
		get
		{
			return isChecked;
		}
		set
		{
			// The event fires only on a real change, so assigning the current value is silent.
			if (isChecked != value)
			{
				isChecked = value;
				if (onValueChanged != null)
				{
					onValueChanged(value);
				}
			}
		}
	}
	#endregion

	#region protected
	protected override void Awake()
	{
		base.Awake();
		button = GetComponent<Button>();
		if (button!=null) button.onClick.AddListener(OnClick);
	}

	private void OnEnable()
	{
		// Enabling snaps the mark to the current state instead of fading from where it was left.
		if (checkedImage != null)
		{
			if (IsChecked)
			{
				Utils.SetAlpha(checkedImage, 1);
			}
			else
			{
				Utils.SetAlpha(checkedImage, 0);
			}
		}
	}

	private void OnClick()
	{
		if (isAuto)
		{
			IsChecked = !IsChecked;
		}
	}
	
	protected override void Update()
	{
		base.Update();
		if (IsChecked)
		{
			Utils.IncraseAlpha(checkedImage, 0.35f);
		}
		else
		{
			Utils.DecraseAlpha(checkedImage, 0.35f);
		}
	}
	#endregion
	
	#region private
	[SerializeField]
    private Image checkedImage;
	[SerializeField]
    private bool isAuto = true;
	private bool isChecked;
	private Button button;
	#endregion
}

/*
 * Language picker with English and Russian buttons, each with an inactive overlay whose alpha
 * follows its own FloatValue; Play runs the AfterClose callback and then closes the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LanguageDialog : Dialog {
	[SerializeField]
	private Button english;
	[SerializeField]
	private Image englishInactive;

	[SerializeField]
	private Button russian;
	[SerializeField]
	private Image russianInactive;

	[SerializeField]
	private Button play;

	private FloatValue englishValue;
	private FloatValue russianValue;

    public Action AfterClose;

	protected override void Awake() {
		base.Awake();
		this.english.onClick.AddListener(this.OnEnglish);
		this.russian.onClick.AddListener(this.OnRussian);
		this.play.onClick.AddListener(OnPlay);

	}

	protected override void OnOpening() {
		base.OnOpening();
		// Both values begin at 1, so both overlays show; the current language's value then begins
		// at 0 so its overlay is hidden, and any language other than Russian counts as English.
		this.englishValue = new FloatValue(1.0f, 0.35f, Utils.Serp2);
		this.russianValue = new FloatValue(1.0f, 0.35f, Utils.Serp2);
		string language = LocalizationManager.CurrentLanguage;
		switch (language) {
		case "Russian" :
			this.russianValue.BeginValue = 0.0f;
			break;
		default :
			this.englishValue.BeginValue = 0.0f;
			break;
		}
		// Applies the overlay alphas at once instead of waiting for the next frame.
		this.Update();
	}

	private void OnEnglish() {
		// The chosen language's value ends at 0 and the other's at 1, which swaps the overlays.
		this.englishValue.EndValue = 0.0f;
		this.russianValue.EndValue = 1.0f;
		LocalizationManager.CurrentLanguage = "English";
	}

	private void OnRussian() {
		this.englishValue.EndValue = 1.0f;
		this.russianValue.EndValue = 0.0f;
		LocalizationManager.CurrentLanguage = "Russian";
	}

	protected override void Update() {
		base.Update();
		Utils.SetAlpha(this.englishInactive, this.englishValue.Value);
		Utils.SetAlpha(this.russianInactive, this.russianValue.Value);
	}

	private void OnPlay() {
        if (this.AfterClose != null)
        {
            this.AfterClose();
        }
		this.Close();
	}

	/// <summary>
	/// Escape never closes this dialog, so Play is the only way out.
	/// </summary>
	public override bool IsEscapeClose {
		get {
			return false;
		}
	}
}

/*
 * Text-entry dialog for cheat codes: OK matches the input against fixed codes, runs the matching
 * cheat and closes in every case, while cancel just closes. Opening clears the field and focuses
 * it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CodeDialog: Dialog
{
	#region protected
	protected override void Awake()
	{
		base.Awake();
		okButton.onClick.AddListener(OnOkClick);
		cancelButton.onClick.AddListener(Close);
	}
	
	protected override void OnOpening()
	{
		base.OnOpening();
		inputText.text = string.Empty;
		inputText.ActivateInputField();
	}
	#endregion
	
	#region private
	[SerializeField]
	private Button okButton;
	[SerializeField]
	private Button cancelButton;
	[SerializeField]
	private InputField inputText;

	private void OnEndEdit(string value)
	{
		OnOkClick();
	}

	private void OnOkClick()
	{
		var isCheat = true;
        // Lowercasing makes codes case-insensitive, so RAMONEY works like ramoney.
        switch (inputText.text.ToLower())
        {
            case "rabottle":
				Game.Cheat ("Bottles", string.Empty);
				break;
            case "rascroll":
				Game.Cheat ("Scrolls", string.Empty);
				break;
            case "ramoney":
				Game.Cheat ("Gold", string.Empty);
				break;
            case "ralevelup":
				Game.Cheat ("LevelUp", string.Empty);
				break;
            case "raunlock":
				Game.Cheat ("Unlock Buildings", string.Empty);
				break;
            case "rapower":
				Game.Cheat ("AddPower", string.Empty);
				break;
            case "rareset":
                Game.Cheat("ResetGame", string.Empty);
                break;
			case "rafps":
				// Toggles the FPS display instead of calling Game.Cheat.
				Game.GUI.IsShowFPS = !Game.GUI.IsShowFPS;
				break;

			case "ranomoney":
				// Spends the hero's entire gold balance.
				Game.Model.CurrentHero.Spend(new Price(Game.Model.CurrentHero.Gold, Currency.Gold), false, null, null);
				break;

			default:
				isCheat = false;
                break;
        }
		// Any recognized code shows a message and marks the player as a cheater for analytics;
		// unknown text just closes the dialog.
		if (isCheat)
		{
			Game.GUI.Message.ShowMessage("Cheat", 0f);
			Game.Analytics.IsCheater = true;
		}
		Close();
    }
	#endregion
}

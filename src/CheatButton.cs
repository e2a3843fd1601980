/*
 * Wires a cheat button, found on this object or a child, to Game.Cheat under the object's name,
 * passing the chosen dropdown option's value when a dropdown exists. IsDangeon and IsVillage tell
 * CheatsDialog in which game mode to show it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatButton: GameBehaviour
{
	#region public
	public bool IsDangeon
	{
		get
		{
			return isDangeon;
		}
	}
	
	public bool IsVillage
	{
		get
		{
			return isVillage;
		}
	}
	#endregion

	#region protected
	protected override void Start()
	{
		base.Start();
		var button = GetComponent<Button>();
		if (button == null)
		{
			button = GetComponentInChildren<Button>();
		}
		if (button != null)
		{
			button.onClick.AddListener(OnClick);
		}

		dropdown = GetComponentInChildren<Dropdown>();
		if (dropdown != null)
		{
			dropdown.options.Clear();
			options = Game.GetCheatOptions(name);
			foreach (var item in options)
			{
				dropdown.options.Add(new Dropdown.OptionData(item.Item1));
			}
			dropdown.value = -1;
			dropdown.value = 0;
		}
	}
	#endregion

	#region private
	private void OnClick()
	{
		var value = string.Empty;
		if (dropdown != null)
		{
			// Each option pairs a label with a value: Item1 is shown in the list, Item2 goes to
			// Game.Cheat.
			value = options[dropdown.value].Item2;
		}
		Game.Cheat(name, value);
		GetComponentInParent<Dialog>().Close();
	}
	[SerializeField]
	private bool isDangeon = true;
	[SerializeField]
	private bool isVillage = true;
	private Dropdown dropdown;
	private Tuple<string, string>[] options;
	#endregion
}

/*
 * Pause menu: Resume closes it, Options and Developers open their dialog and close the menu, and
 * Exit and Restart first ask for confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : Dialog {
	[SerializeField]
	private Button resume;

	[SerializeField]
	private Button options;

	[SerializeField]
	private Button exit;

	[SerializeField]
	private Button developers;

	[SerializeField]
	private Button restart;

	protected override void Awake() {
		base.Awake();
		this.resume.onClick.AddListener(this.OnResume);
		this.options.onClick.AddListener(this.OnOptions);
		this.exit.onClick.AddListener(this.OnExit);
		this.developers.onClick.AddListener(this.OnDevelopers);
		this.restart.onClick.AddListener(this.OnRestart);
	}

	private void OnResume() {
		this.Close();
	}

	private void OnOptions() {
		Game.GUI.Options.Open();
		this.Close();
	}

	private void OnExit() {
        // Only a yes action is given, so No runs nothing and Yes quits the application.
        Game.GUI.ShowConfirmDialog(Strings.Dialogs_ExitConfirm.Text, Strings.Common.Yes, Strings.Common.No, Application.Quit);
    }

	private void OnDevelopers() {
		Game.GUI.Developers.Open();
		this.Close();
	}

	private void OnRestart() {
		// Restart is wrapped in a delegate so Game.Restart runs only on Yes.
		Game.GUI.ShowConfirmDialog(Strings.Menu_Restart.Confirm, Strings.Common.Yes, Strings.Common.No, delegate {
			Game.Restart();
		});
	}
}

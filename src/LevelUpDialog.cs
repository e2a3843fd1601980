/*
 * On opening, asks the current hero for two improvement offers and shows their names and
 * descriptions; the player ticks one of two mutually exclusive check boxes, and Apply adds that
 * improvement plus a level. If either offer comes back null, the first one (possibly null) is
 * applied at once and the dialog closes. Closing stops level play when in a dungeon and saves
 * under "last".
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LevelUpDialog : Dialog {

	[SerializeField]
	private CheckBox checkBox1;

	[SerializeField]
	private CheckBox checkBox2;
	
	[SerializeField]
	private Text name1;
	
	[SerializeField]
	private Text name2;
	
	[SerializeField]
	private Text description1;
	
	[SerializeField]
	private Text description2;

	[SerializeField]
	private Button applyButton;
	
	private ImprovementSettings improvement1;
	
	private ImprovementSettings improvement2;

	public ImprovementSettings Improvement1 {
		get { return this.improvement1; }
	}

	public ImprovementSettings Improvement2 {
		get { return this.improvement2; }
	}

	public CheckBox CheckBox1 {
		get { return this.checkBox1; }
	}

	public CheckBox CheckBox2 {
		get { return this.checkBox2; }
	}

	public Button Apply {
		get { return this.applyButton; }
	}

	protected override void Awake() {
		base.Awake();
		this.checkBox1.GetComponent<Button>().onClick.AddListener((delegate {
						this.OnClick1();
				}));
		this.checkBox2.GetComponent<Button>().onClick.AddListener((delegate {
						this.OnClick2();
				}));
		this.applyButton.onClick.AddListener(this.OnApply);
	}

	private string GetName(ImprovementSettings improvement) {
		// The TurnsBase improvement shows its effect as a share of the hero's base turns:
		// TurnsBase 10 with Value 20 puts 10 * 20 / 100 = 2 into the name's format slot. Every
		// other improvement shows its Value.
		if (improvement == Game.Settings.Improvements.TurnsBase) {
			return string.Format((string)improvement.Name, Game.Model.CurrentHero.TurnsBase * improvement.Value / 100);
		} else {
			return string.Format((string)improvement.Name, improvement.Value);
		}
	}

	protected override void OnOpening() {
		base.OnOpening();
		this.checkBox1.IsChecked = this.checkBox2.IsChecked = false;
		// Apply stays disabled until a box is clicked, so OnApply always has a ticked choice.
		this.applyButton.interactable = false;
		Game.Model.CurrentHero.GetTwoImprovements(out this.improvement1, out this.improvement2);

		if (this.improvement1 != null && this.improvement2 != null) {
			this.name1.text = this.GetName(this.improvement1);
			this.name2.text = this.GetName(this.improvement2);
			description1.text = this.improvement1.Description;
			description2.text = this.improvement2.Description;
		} else {
			this.ApplyImprovement(this.improvement1);
			this.Close();
		}

	}

	protected override void OnClosed() {
		base.OnClosed();
		if (Game.IsDangeon) {
			Game.Dangeon.Controller.IsLevelPlaying = false;	
		}
		Game.Save(false, "last");
	}

	private void OnClick1() {
		this.checkBox1.IsChecked = true;
		// Ticking one box unticks the other, so the boxes act like radio buttons.
		this.checkBox2.IsChecked = !this.checkBox1.IsChecked;
		this.applyButton.interactable = true;
	}

	private void OnClick2() {
		this.checkBox2.IsChecked = true;
		this.checkBox1.IsChecked = !this.checkBox2.IsChecked;
		this.applyButton.interactable = true;
	}
	
	private void ApplyImprovement(ImprovementSettings improvement) {
		if (improvement != null) {
			Game.Model.CurrentHero.AddImprovement(improvement);
		}
		// A level is added even when improvement is null.
		Game.Model.CurrentHero.AddLevel();
		if (Game.IsDangeon) {
			Game.Dangeon.Player.ShowFlowMessage(Strings.Common.LevelUp);
		} else {
			Game.GUI.Message.ShowMessage(	Strings.Common.LevelUp);
		}
	}

	private void OnApply() {
		// If box 1 is not ticked, box 2 must be, because Apply only becomes clickable after a box
		// is clicked.
		if (this.checkBox1.IsChecked) {
			this.ApplyImprovement(this.improvement1);
		} else {
			this.ApplyImprovement(this.improvement2);
		}
		this.Close();
	}

	public override bool IsEscapeClose {
		get {
			return false;
		}
	}
}

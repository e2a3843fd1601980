/*
 * Drives a hero card. Refresh reads the hero's model from Game.Model to fill the health and XP
 * bars, the level text and the 3D hero view, and Update shows one of three flag icons from the
 * model's FlagMode each frame. Clicking the active card opens the inventory. Clicking an inactive
 * card runs InactivateAnimation on each active card in Game.GUI.LeftTop.Heroes and
 * ActivateAnimation on this one, then switches the game's hero. While either animation runs,
 * inAnimation makes clicks do nothing, and the IsActive setter jumps straight to either end state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroInfo: GameBehaviour {

	/// <summary>
	/// Length in seconds of a whole switch animation; each of its two phases takes half, 0.175 s.
	/// </summary>
	private const float animationLength = 0.35f;

	private enum HeroInfoType {
		Warrior,
		Archer
	};

	private float activeRotation;

	[SerializeField]
	private HeroInfoType type;
	[SerializeField]
	private HeroSettings hero;
	/// <summary>
	/// Set only by Refresh; while it is null, Update leaves the flag group untouched.
	/// </summary>
	private HeroModel heroModel;
	[SerializeField]
	private Button heroButton;
	[SerializeField]
	private ProgressBar lifeProgress;
	[SerializeField]
	private ProgressBar xpProgress;
	[SerializeField]
	private Text playerLevelText;
	[SerializeField]
	private RectTransform avatarPanel;
	[SerializeField]
	private Image lockImage;
	[SerializeField]
	private CanvasGroup flagGroup;
	[SerializeField]
	private Image flagArrow;
	[SerializeField]
	private Image flagRepair;
	[SerializeField]
	private Image flagRepairRed;
	[SerializeField]
	private PlayerView heroView;
	private Animator heroAnimator;
	/// <summary>
	/// The two poses: the hero view's parent position, scale and Y rotation, plus the card's
	/// anchored Y (activeY -50, inactiveY -150); the animations and the IsActive setter snap
	/// between them.
	/// </summary>
	private Vector3 activePosition = new Vector3(-60.8f, -335, 460);
	private Vector3 inactivePosition = new Vector3(-404.5f, -530.4f, 300f);
	private float activeScale = 2.5f;
	private float inactiveScale = 3.5f;
	private float inactiveRotation = 200f;
	private float activeY = -50;
	private float inactiveY = -150;
	private Unit unit;
	private bool isActive = true;

	private CanvasGroup canvas;

	private RectTransform rectTransform;

	/// <summary>
	/// Parallel lists filled in Awake: the colour at index i is the starting colour of the element
	/// at index i.
	/// </summary>
	private List<Image> images = new List<Image>();
	private List<Text> texts = new List<Text>();
	private List<Color> imageColors = new List<Color>();
	private List<Color> textColors = new List<Color>();

	private bool inAnimation = false;
	/// <summary>
	/// Copied onto the Unit every Update and at once by the IsActive setter.
	/// </summary>
	private bool isShadowEnabled = true;

	protected override void Awake() {
		base.Awake();
		canvas = GetComponent<CanvasGroup>();
		heroAnimator = heroView.GetComponentInChildren<Animator>();
		rectTransform = GetComponent<RectTransform>();
		heroButton.onClick.AddListener(OnHeroClick);

		// Skips the card's own Image and the lock image.
		foreach (Image image in GetComponentsInChildren<Image>()) {
			if (image.gameObject != gameObject && image != lockImage) {
				images.Add(image);
				imageColors.Add(image.color);
			}
		}
		foreach (Text text in GetComponentsInChildren<Text>()) {
			texts.Add(text);
			textColors.Add(text.color);
		}
	}

	protected override void Start() {
		base.Start();
		// Adds a Unit to the hero view so Update has a target for the shadow flag.
		unit = heroView.gameObject.AddComponent<Unit>();
		unit.Model = new UnitModel(Game.Settings.Warrior, true, true);
		unit.View = heroView.gameObject;
	}

	public void Refresh() {
		heroModel = Game.Model.GetHeroModel(hero);
		lifeProgress.SetValues(heroModel.Health, heroModel.HealthMaximum, false, false);
		xpProgress.SetValues(heroModel.XP, heroModel.MaximumXP, false, false);
		playerLevelText.text = heroModel.Level.ToString();
		switch (type) {
			case HeroInfoType.Warrior:
				heroView.Refresh(Game.Settings.Warrior);
				break;
			case HeroInfoType.Archer:
				heroView.Refresh(Game.Settings.Archer);
				break;
		}
		// Calls Update at once so the flag reflects the new model without waiting a frame.
		Update();
	}

	public void OnHeroClick() {
		Game.GUI.HeroDialog.OpenInventory();
		if (Game.IsVillage) {
			Game.GUI.ToolsPanel.Refresh();
		}
	}

	public void OnClick() {
		if (!inAnimation) {
			if (isActive) {
				OnHeroClick();
			} else {
				// While a dungeon teleport exists, shows a message and leaves the heroes as they
				// are.
				if(Game.GetDangeonTeleport() != null){
					Game.GUI.Message.ShowMessage(Strings.Messages.CanNotChangeHeroPortalOpen, 0);
					return;
				}

				// Starts fading out the current active card before this one begins, so both
				// animations run side by side.
				foreach (HeroInfo heroInfo in Game.GUI.LeftTop.Heroes) {
					if (heroInfo.IsActive) {
						StartCoroutine(heroInfo.InactivateAnimation());
					}
				}
				StartCoroutine(ActivateAnimation());
				Game.GUI.LeftTop.ActiveHero = this;
				Game.ChangeHero(hero);
			}
		}
	}

	private IEnumerator ActivateAnimation() {
		isActive = true;
		inAnimation = true;
		float animationPos = 0;

		while (animationPos < 1) {
			// Per phase, progress rises by deltaTime / 0.175; at 60 fps that is about 0.095 a
			// frame, so roughly 11 frames, and clamping at 1 makes the last frame land exactly on
			// the end value.
			animationPos += Time.deltaTime / (animationLength * 0.5f);
			if (animationPos > 1) {
				animationPos = 1;
			}
			// First phase slides the card from -150 up to -50 while fading the hero model out.
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, Utils.Serp2(inactiveY, activeY, animationPos));
			heroView.Alpha = Utils.Serp2(1, 0, animationPos);
			yield return null;
		}

		// The model is invisible at this point, so it jumps to the active pose unseen.
		heroView.transform.parent.localPosition = activePosition;
		heroAnimator.transform.localEulerAngles = new Vector3(0, activeRotation, 0);
		heroView.transform.localScale = new Vector3(activeScale, activeScale, activeScale);
		isShadowEnabled = true;
		animationPos = 0;
		while (animationPos < 1) {
			animationPos += Time.deltaTime / (animationLength * 0.5f);
			if (animationPos > 1) {
				animationPos = 1;
			}
			canvas.alpha = heroView.Alpha = Utils.Serp2(0, 1, animationPos);
			yield return null;
		}
		// Raycasts come back only at the end, after the card is fully visible.
		canvas.blocksRaycasts = true;
		inAnimation = false;
	}

	private IEnumerator InactivateAnimation() {
		isActive = false;
		inAnimation = true;
		// Raycasts stop at once so the fading card can no longer take clicks.
		canvas.blocksRaycasts = false;

		float animationPos = 0;
		while (animationPos < 1) {
			animationPos += Time.deltaTime / (animationLength * 0.5f);
			if (animationPos > 1) {
				animationPos = 1;
			}
			canvas.alpha = heroView.Alpha = Utils.Serp2(1, 0, animationPos);
			yield return null;
		}
		// With the card at alpha 0, everything snaps to the inactive pose.
		rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, inactiveY);
		heroView.transform.parent.localPosition = inactivePosition;
		heroAnimator.transform.localEulerAngles = new Vector3(0, inactiveRotation, 0);
		heroView.transform.localScale = new Vector3(inactiveScale, inactiveScale, inactiveScale);

		animationPos = 0;
		isShadowEnabled = false;
		while (animationPos < 1) {
			animationPos += Time.deltaTime / (animationLength * 0.5f);
			if (animationPos > 1) {
				animationPos = 1;
			}
			// Only the model fades back in at the inactive pose; the card itself stays at alpha 0.
			heroView.Alpha = Utils.Serp2(0, 1, animationPos);
			yield return null;
		}

		inAnimation = false;
	}

	protected override void Update() {
		base.Update();
		if (unit != null) {
			unit.IsShadowEnabled = isShadowEnabled;
		}
		if (heroModel != null) {
			// None hides the whole group; any other mode first zeroes all three icons, then shows
			// the one matching the mode.
			if (heroModel.FlagMode == HeroModel.FlagModeEnum.None) {
				flagGroup.alpha = 0;
			} else {
				flagGroup.alpha = 1;
				Utils.SetAlpha(flagArrow, 0);
				Utils.SetAlpha(flagRepair, 0);
				Utils.SetAlpha(flagRepairRed, 0);
				switch (heroModel.FlagMode) {
					case HeroModel.FlagModeEnum.Arrow:
						Utils.SetAlpha(flagArrow, 1);
						break;
					case HeroModel.FlagModeEnum.Repair:
						Utils.SetAlpha(flagRepair, 1);
						break;
					case HeroModel.FlagModeEnum.RepairRed:
						Utils.SetAlpha(flagRepairRed, 1);
						break;
				}
			}
		}
	}

	public bool IsActive {
		get {
			return isActive;
		}
		set {
			isActive = value;
			// Applies the final state of the matching animation right away, without animating and
			// without touching inAnimation.
			if (!isActive) {
				canvas.alpha = 0;
				canvas.blocksRaycasts = false;
				rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, inactiveY);
				heroView.transform.parent.localPosition = inactivePosition;
				heroAnimator.transform.localEulerAngles = new Vector3(0, inactiveRotation, 0);
				heroView.transform.localScale = new Vector3(inactiveScale, inactiveScale, inactiveScale);
				isShadowEnabled = false;
			} else {
				canvas.alpha = 1;
				canvas.blocksRaycasts = true;
				rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, activeY);
				heroView.transform.parent.localPosition = activePosition;
				heroAnimator.transform.localEulerAngles = new Vector3(0, activeRotation, 0);
				heroView.transform.localScale = new Vector3(activeScale, activeScale, activeScale);
				isShadowEnabled = true;
			}
			// Pushes the shadow state now instead of waiting for the next Update.
			if (unit != null) {
				unit.IsShadowEnabled = isShadowEnabled;
			}
		}
	}

	public HeroSettings HeroSettings {
		get {
			return hero;
		}
	}

	public HeroModel HeroModel {
		get {
			return heroModel;
		}
	}

	public Button HeroButton {
		get {
			return heroButton;
		}
	}

	public ProgressBar LifeProgress {
		get {
			return lifeProgress;
		}
	}

	public ProgressBar XpProgress {
		get {
			return xpProgress;
		}
	}

	public Text PlayerLevelText {
		get {
			return playerLevelText;
		}
	}

	public RectTransform AvatarPanel {
		get {
			return avatarPanel;
		}
	}

	public Unit Unit {
		get {
			return unit;
		}
	}

	public PlayerView HeroView {
		get {
			return heroView;
		}
	}

	public bool IsShadowEnabled {
		get {
			return isShadowEnabled;
		}
	}

}

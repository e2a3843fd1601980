/*
 * Central holder of the game's interface, which exposes the dungeon and village panels and every
 * dialog assigned in the inspector. It creates and tracks one canvas per sorting order and can
 * block input on all of them except a single captured element. It forwards pointer clicks and drag
 * ends to the current dungeon room's controller. Each frame it updates the FPS label, the side
 * black bars, the active hero's bars and level, and Escape handling. Items from AddItem are
 * queued, and Update launches one flight per whole second; Refresh must run before Update so that
 * LeftTop.ActiveHero is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainGUI : GameBehaviour {
	[SerializeField]
	private DangeonGui dangeon;

	public DangeonGui Dangeon {
		get { return this.dangeon; }
	}

	[SerializeField]
	private VillageGui village;

	public VillageGui Village {
		get { return this.village; }
	}

	[SerializeField]
	private HeroDialog heroDialog;

	public HeroDialog HeroDialog {
		get { return this.heroDialog; }
	}

	[SerializeField]
	private ItemDialog itemDialog;

	public ItemDialog ItemDialog {
		get { return this.itemDialog; }
	}

	[SerializeField]
	private ToolsPanel toolsPanel;

	public ToolsPanel ToolsPanel {
		get { return this.toolsPanel; }
	}

	[SerializeField]
	private QuestDialog questDialog;

	public QuestDialog QuestDialog {
		get { return this.questDialog; }
	}

	[SerializeField]
	private QuestJournalDialog questJournalDialog;

	public QuestJournalDialog QuestJournalDialog {
		get { return this.questJournalDialog; }
	}

	[SerializeField]
	private LevelUpDialog levelUpDialog;

	public LevelUpDialog LevelUpDialog {
		get { return this.levelUpDialog; }
	}

	[SerializeField]
	private Menu menu;

	public Menu Menu {
		get { return this.menu; }
	}

	[SerializeField]
	private Options options;

	public Options Options {
		get { return this.options; }
	}

	[SerializeField]
	private Developers developers;

	public Developers Developers {
		get { return this.developers; }
	}

	[SerializeField]
	private CodeDialog code;

	public CodeDialog Code {
		get { return this.code; }
	}

	[SerializeField]
	private Text fps;
	/// <summary>
	/// Only shows or hides the FPS label object; Update keeps writing its text either way.
	/// </summary>
	public bool IsShowFPS {
		get { return this.fps.gameObject.activeSelf; }
		set { this.fps.gameObject.SetActive(value); }
	}

	[SerializeField]
	private Message message;

	public Message Message {
		get { return this.message; }
	}

	[Serializable]
	public class CheatsClass {
		[SerializeField]
		private Dialog menu;

		public Dialog Menu {
			get { return this.menu; }
		}
		
		[SerializeField]
		private MiniMap miniMap;

		public MiniMap MiniMap {
			get { return this.miniMap; }
		}
	}

	[SerializeField]
	private CheatsClass cheats;

	public CheatsClass Cheats {
		get { return this.cheats; }
	}

	[Serializable]
	public class RightTopClass {
		[SerializeField]
		private Button menuButton;

		public Button MenuButton {
			get { return this.menuButton; }
		}
	}

	[SerializeField]
	private RightTopClass rightTop;

	public RightTopClass RightTop {
		get { return this.rightTop; }
	}

	[Serializable]
	public class LeftTopClass {
		[SerializeField]
		private HeroInfo[] heroes;	

		public HeroInfo ActiveHero { get; set; }

		public HeroInfo[] Heroes {
			get { return this.heroes; }
		}

		/// <summary>
		/// Refreshes every panel without changing which one is active.
		/// </summary>
		public void RefreshHeroes() {
			foreach (HeroInfo hero in this.heroes) {
				hero.Refresh();
			}
		}
	}

	[SerializeField]
	private LeftTopClass leftTop;

	public LeftTopClass LeftTop {
		get { return this.leftTop; }
	}

	[SerializeField]
	private RectTransform leftBlack;

	[SerializeField]
	private RectTransform rightBlack;

	[SerializeField]
	private RectTransform dynamicDialogs;

	public float Width {
		get { return this.rectTransform.sizeDelta.x; }
	}

	public float Height {
		get { return this.rectTransform.sizeDelta.y; }
	}

	private RectTransform rectTransform;
	private Canvas mainCanvas;
	private CanvasScaler mainCanvasScaler;
	private GraphicRaycaster mainRaycaster;

	/// <summary>
	/// Every GUI canvas keyed by sorting order, the main canvas included, so GetCanvas returns one
	/// canvas per order.
	/// </summary>
	private SortedList<int, Canvas> canvases;

	/// <summary>
	/// The groups that CaptureElement switches off and UncaptureElement switches back on.
	/// </summary>
	private List<CanvasGroup> canvasGroups;

	[SerializeField]
	private Tutorial tutorial;

	public Tutorial Tutorial {
		get { return this.tutorial; }
	}

	[SerializeField]
	private TutorialCancelDialog tutorialCancelDialog;

	public TutorialCancelDialog TutorialCancelDialog {
		get { return this.tutorialCancelDialog; }
	}

	[SerializeField]
	private BuyDialog buyDialog;

	[SerializeField]
	private ConfirmDialog confirmDialogTemplate;

	[SerializeField]
	private ExceptionDialog exceptionDialog;

	protected override void Awake() {
		base.Awake();
		this.rectTransform = this.GetComponent<RectTransform>();
		this.canvases = new SortedList<int, Canvas>();
		this.mainCanvas = this.GetComponent<Canvas>();
		this.mainCanvasScaler = this.GetComponent<CanvasScaler>();
		this.mainRaycaster = this.GetComponent<GraphicRaycaster>();
		// Registering the main canvas makes GetCanvas return it for its own sorting order instead
		// of creating a duplicate.
		this.canvases.Add(this.mainCanvas.sortingOrder, this.mainCanvas);
		this.canvasGroups = new List<CanvasGroup>();
		this.canvasGroups.Add(this.GetComponent<CanvasGroup>());
		this.RightTop.MenuButton.onClick.AddListener(this.OnMenuClick);
	}

	private void OnMenuClick() {
		Game.GUI.Menu.Open();
	}

	private GameObject capturedObject;
	private CanvasGroup capturedCanvasGroup;
	private Button capturedButton;

	/// <summary>
	/// Turns off raycast blocking on every tracked group, so tracked canvases stop taking clicks,
	/// then gives the element a group that ignores its parents so it still takes them. A
	/// CanvasGroup is added only when the element lacks one, and removeCanvasGroup records this so
	/// UncaptureElement destroys only an added group. If the element has a Button, clicking it
	/// completes the current tutorial. A null element simply blocks all tracked input.
	/// </summary>
	public void CaptureElement(GameObject element) {
		foreach (CanvasGroup canvasGroup in this.canvasGroups) {
			canvasGroup.blocksRaycasts = false;
		}

		this.capturedObject = element;
		if (this.capturedObject != null) {
			this.capturedCanvasGroup = element.GetComponent<CanvasGroup>();
			if (this.capturedCanvasGroup == null) {
				this.capturedCanvasGroup = this.capturedObject.AddComponent<CanvasGroup>();
				this.removeCanvasGroup = true;
			} else {
				this.removeCanvasGroup = false;
			}
			this.capturedCanvasGroup.ignoreParentGroups = true;
			this.capturedButton = element.GetComponent<Button>();
			if (this.capturedButton != null) {
				this.capturedButton.onClick.AddListener(this.OnCapturedButtonClick);
			}
		}
	}

	/// <summary>
	/// Restores raycasts on every tracked group, then undoes what CaptureElement set on the element
	/// and forgets it; when nothing is captured, only the first step runs.
	/// </summary>
	public void UncaptureElement() {
		foreach (CanvasGroup canvasGroup in this.canvasGroups) {
			canvasGroup.blocksRaycasts = true;
		}

		if (this.capturedObject != null) {
			if (this.capturedCanvasGroup != null) {
				this.capturedCanvasGroup.ignoreParentGroups = false;
				if (this.removeCanvasGroup) {
					Destroy(this.capturedCanvasGroup);
				}
			}
			if (this.capturedButton != null) {
				this.capturedButton.onClick.RemoveListener(this.OnCapturedButtonClick);
			}
			this.capturedObject = null;
			this.capturedCanvasGroup = null;
			this.capturedButton = null;
		}
	}

	private bool removeCanvasGroup;

	private void OnCapturedButtonClick() {
		Game.TutorialSystem.ComplateTutorial();
	}

	/// <summary>
	/// On first use of a sorting order, creates a new root object on the GUI's layer. It copies the
	/// main canvas's render mode, camera, plane distance and sorting layer, plus its scaler and
	/// raycaster settings, so UI placed there scales and takes input like the main canvas. Later
	/// calls return the same canvas.
	/// </summary>
	public Canvas GetCanvas(int sortingOrder) {
		Canvas result = null;
		if (!this.canvases.TryGetValue(sortingOrder, out result)) {
			GameObject go = new GameObject("GUI_Layer_" + sortingOrder);
			go.layer = this.gameObject.layer;
			result = go.AddComponent<Canvas>();
			result.renderMode = this.mainCanvas.renderMode;
			result.pixelPerfect = this.mainCanvas.pixelPerfect;
			result.worldCamera = this.mainCanvas.worldCamera;
			result.planeDistance = this.mainCanvas.planeDistance;
			result.sortingLayerID = this.mainCanvas.sortingLayerID;
			result.sortingOrder = sortingOrder;
			CanvasScaler canvasScaler = go.AddComponent<CanvasScaler>();
			canvasScaler.uiScaleMode = this.mainCanvasScaler.uiScaleMode;
			canvasScaler.referenceResolution = this.mainCanvasScaler.referenceResolution;
			canvasScaler.screenMatchMode = this.mainCanvasScaler.screenMatchMode;
			canvasScaler.matchWidthOrHeight = this.mainCanvasScaler.matchWidthOrHeight;
			canvasScaler.referencePixelsPerUnit = this.mainCanvasScaler.referencePixelsPerUnit;
			GraphicRaycaster graphicRaycaster = go.AddComponent<GraphicRaycaster>();
			graphicRaycaster.ignoreReversedGraphics = this.mainRaycaster.ignoreReversedGraphics;
			graphicRaycaster.blockingObjects = this.mainRaycaster.blockingObjects;
			this.canvases.Add(result.sortingOrder, result);
			// The new canvas's CanvasGroup joins the tracked list, so capture mode blocks this
			// canvas too.
			this.canvasGroups.Add(result.gameObject.AddComponent<CanvasGroup>());
		}
		return result;
	}

	/// <summary>
	/// Instantiates a copy of the template under parent; passing false to SetParent keeps the
	/// copy's local layout instead of its world position.
	/// </summary>
	public T ShowDialog<T>(Component parent, T template) where T : Component {
		T result = (T)Instantiate(template);
		result.transform.SetParent(parent.transform, false);
		return result;
	}

	/// <summary>
	/// Each call creates a new confirm dialog under the dynamic dialogs container, so several can
	/// exist at once; omitted actions stay null.
	/// </summary>
	public void ShowConfirmDialog(string text, string yesText, string noText, Action yesAction = null, Action noAction = null) {
		ConfirmDialog confirmDialog = (ConfirmDialog)Instantiate(this.confirmDialogTemplate);
		confirmDialog.Text = text;
		confirmDialog.OnYes = yesAction;
		confirmDialog.OnNo = noAction;
		confirmDialog.YesText = yesText;
		confirmDialog.NoText = noText;
		confirmDialog.transform.SetParent(this.dynamicDialogs.transform, false);
	}

	/// <summary>
	/// Unlike confirmations, a single exception dialog is reused, and a second call replaces its
	/// text.
	/// </summary>
	public void ShowExceptionDialog(string text) {
		this.exceptionDialog.Text = text;
		this.exceptionDialog.Open();
	}

	/// <summary>
	/// Forwards only pointer events, and only while a dungeon has a current room with a controller;
	/// otherwise the click is dropped.
	/// </summary>
	public void OnClick(BaseEventData e) {
		PointerEventData pointerEventData = e as PointerEventData;
		if (pointerEventData != null) {
			if (Game.IsDangeon && Game.Dangeon != null && Game.Dangeon.CurrentRoom != null) {
				if (	Game.Dangeon.CurrentRoom.Controller != null) {
					Game.Dangeon.CurrentRoom.Controller.OnClick(pointerEventData);
				}
			}
		}
	}

	public void OnBeginDrag(BaseEventData e) {
		PointerEventData pointerEventData = e as PointerEventData;
		if (pointerEventData != null) {
		}
	}

	public void OnEndDrag(BaseEventData e) {
		PointerEventData pointerEventData = e as PointerEventData;
		if (pointerEventData != null) {
			if (Game.IsDangeon && Game.Dangeon != null && Game.Dangeon.CurrentRoom != null) {
				if (	Game.Dangeon.CurrentRoom.Controller != null) {
					Game.Dangeon.CurrentRoom.Controller.OnEndDrag(pointerEventData);
				}
			}
		}
	}

	/// <summary>
	/// Marks as active the hero panel whose HeroSettings match the current hero and stores it in
	/// LeftTop.ActiveHero, which Update dereferences every frame. It then refreshes quest items,
	/// the dungeon panel when in a dungeon, the hero dialog and the tools panel.
	/// </summary>
	public void Refresh() {
		foreach (HeroInfo hero in this.LeftTop.Heroes) {
			hero.Refresh();
			if (hero.HeroSettings == Game.Model.CurrentHero.HeroSettings) {
				hero.IsActive = true;
				this.leftTop.ActiveHero = hero;
			} else {
				hero.IsActive = false;
			}
		}

		this.questItems.Refresh();
		if (Game.IsDangeon) {
			this.dangeon.Refresh();
		}
		this.HeroDialog.Refresh();
		this.ToolsPanel.Refresh();
	}

	[SerializeField]
	private CoinsPath questItemPath;

	[SerializeField]
	private CoinsPath complateQuestItemPath;

	/// <summary>
	/// Items waiting to fly; a null Item2 means the item goes to the hero's avatar, otherwise to
	/// that quest-item slot.
	/// </summary>
	private Queue<Tuple<ItemModel, ComplateQuestItem>> addItems = new Queue<Tuple<ItemModel, ComplateQuestItem>>();

	protected override void Update() {
		base.Update();
		// A smoothDeltaTime of 0.016 s gives 1 / 0.016 = 62.5, which is shown as 62.
		this.fps.text = "FPS: " + (int)(1.0f / Time.smoothDeltaTime);

		// Each side bar fills half of the width left after a square as wide as the height: 1920 by
		// 1080 gives (1920 - 1080) * 0.5 = 420 per bar.
		float space = (this.rectTransform.sizeDelta.x - this.rectTransform.sizeDelta.y) * 0.5f;
		Vector2 d = new Vector2(space, this.rectTransform.sizeDelta.y);
		this.leftBlack.sizeDelta = d;
		this.rightBlack.sizeDelta = d;

		this.LeftTop.ActiveHero.LifeProgress.SetValues(Game.Model.CurrentHero.Health, Game.Model.CurrentHero.HealthMaximum, false, true);
		// The last argument is true while the bar's current value is at most XP, and false once XP
		// has dropped below it.
		this.LeftTop.ActiveHero.XpProgress.SetValues(Game.Model.CurrentHero.XP, Game.Model.CurrentHero.MaximumXP, true, (this.LeftTop.ActiveHero.XpProgress.Value <= Game.Model.CurrentHero.XP));
		this.LeftTop.ActiveHero.PlayerLevelText.text = Game.Model.CurrentHero.Level.ToString();

		// Escape is ignored while a tutorial runs. The topmost open dialog is closed only if it
		// allows it, and with any dialog open nothing else happens. With no dialogs, a held scroll
		// item closes the scroll window; otherwise the menu opens.
		if (Input.GetKeyDown(KeyCode.Escape) && Game.TutorialSystem.CurrentTutorial == null) {
			if (Dialog.OpenDialogs.Count > 0) {
				Dialog dialog = Dialog.OpenDialogs[Dialog.OpenDialogs.Count - 1];
				if (dialog.IsEscapeClose) {
					dialog.Close();
				}
			} else if (Game.Dangeon != null && Game.Dangeon.Player != null && Game.Dangeon.Player.Controller != null && Game.Dangeon.Player.Controller.ScrollItem != null) {
				Game.GUI.Dangeon.CloseSrollWindow();
			} else {
				Game.GUI.Menu.Open();
			}
		}

		if (this.addItems.Count > 0) {
			// True only on the frame where the whole-second count of Time.time changes, so at most
			// one item launches per second: at 3.02 with a 0.03 delta, 3 differs from 2.
			if ((int)Time.time != (int)(Time.time - Time.deltaTime)) {
				Tuple<ItemModel, ComplateQuestItem> item = this.addItems.Dequeue();
				if (item.Item2 == null) {
					this.questItemPath.AddItem(this.questItemPath.BeginPoint, Game.GUI.LeftTop.ActiveHero.AvatarPanel, item.Item1, item.Item2, false, -390);
				} else {
					// Slot flights also start at questItemPath.BeginPoint and end at the slot's
					// transform.
					this.complateQuestItemPath.AddItem(this.questItemPath.BeginPoint, item.Item2.transform, item.Item1, item.Item2, false, -390);
				}
			}
		}
	}

	[SerializeField]
	private CoinsPath questGoldPath;

	[SerializeField]
	private Loading loading;

	public Loading Loading {
		get { return this.loading; }
	}

	/// <summary>
	/// Launches price.Value coins of price.Currency from the gold path's start to the active hero's
	/// avatar.
	/// </summary>
	public void AddCurrency(Price price) {
		this.questGoldPath.AddCoins(this.questGoldPath.BeginPoint, Game.GUI.LeftTop.ActiveHero.AvatarPanel, -400, price.Value, price.Currency);
	}

	public void AddItem(ItemModel item) {
		// If the hero accepts the item, it just flies to the avatar. Otherwise it joins the
		// completed quest items, and the panel is refreshed so a slot exists. That slot is set to
		// alpha 0 while its flight is queued.
		if (Game.Model.CurrentHero.AddItem(item)) {
			this.addItems.Enqueue(new Tuple<ItemModel, ComplateQuestItem>(item, null));
		} else {
			Game.Model.CurrentHero.ComplateQuestItems.Add(item);
			Game.GUI.QuestItemsPanel.Refresh();
			ComplateQuestItem compldateQuestItem = Game.GUI.QuestItemsPanel.GetItem(item);
			if (compldateQuestItem != null) {
				compldateQuestItem.ItemAlpha = 0;
			}
			this.addItems.Enqueue(new Tuple<ItemModel, ComplateQuestItem>(item, compldateQuestItem));
		}
	}

	[SerializeField]
	private CoinsPath complateQuestItemToHeroPath;

	/// <summary>
	/// Flies the item from its quest panel slot to the avatar; GetItem must find the slot, because
	/// its transform is read with no null check.
	/// </summary>
	public void AddQuestItem(ItemModel item) {
		var complateItem = Game.GUI.QuestItemsPanel.GetItem(item);
		complateQuestItemToHeroPath.AddItem(complateItem.transform.position, Game.GUI.LeftTop.ActiveHero.AvatarPanel, item, complateItem, true, -400);
	}

	[SerializeField]
	private QuestItemsPanel questItems;

	public QuestItemsPanel QuestItemsPanel {
		get {
			return this.questItems;
		}
	}
}

/*
 * Runs a quest conversation. OnOpening rebuilds the scroll content, first replaying the hero's
 * stored dialog history for main quests. After that, Update reveals one item every 0.35 s through
 * AddDialogItem(), which lays out text entries but stops at up to two consecutive Answer items and
 * shows them as buttons. A click goes to DoAnswer, which hides the buttons, adds the answer, runs
 * its quest actions, and may switch to a new active dialog or to a quest queued by AddQuest.
 * Layout state (y, height, emptyHeight, scrollFrom, scrollTo) is written by AddDialogItem and
 * animated by Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuestDialog : Dialog, IPointerDownHandler, IPointerUpHandler
{
	#region Consts

	/// <summary>
	/// Vertical gap added after every item, and once more below the last item in the content
	/// height.
	/// </summary>
	private const float addHeight = 25;

	#endregion



	#region Fields and properties (inspector)

	[SerializeField] private RectTransform content;
	[SerializeField] private ScrollRect scroll;
	[SerializeField] private Button answer1;
	[SerializeField] private Button answer2;
	[SerializeField] private QuestDialogItem textTemplate;
	[SerializeField] private QuestDialogItem characterTemplate;
	[SerializeField] private QuestDialogItem heroTemplate;
	[SerializeField] private QuestDialogItem separatorTemplate;
	[SerializeField] private CanvasGroup characterGroup;
	[SerializeField] private Image characterImage;
	[SerializeField] private Text characterText;

	#endregion



	#region Fields and properties

	/// <summary>
	/// Progress from 0 to 1 of the current scroll animation; 1 means no scroll is running.
	/// </summary>
	private float scrollTicks = 1;
	private ActiveQuestController quest;
	private CharacterSettings character;
	private DialogSettings dialog;
	private RectTransform scrollRect;
	private int itemIndex;
	private Vector2 clickPos;
	private float scrollFrom;
	private float scrollTo;
	/// <summary>
	/// IDs of the items shown in this session. FinishDialog appends them to the hero's
	/// DialogHistory, but only for main quests.
	/// </summary>
	private List<Guid> history = new List<Guid>();
	private FloatValue height;
	/// <summary>
	/// Extra padding for main quests that starts at the view height minus 50 and shrinks by each
	/// item's height until it reaches 0.
	/// </summary>
	private float emptyHeight;
	private float answer1X;
	private float answer2X;
	private FloatValue answer1Alpha;
	private FloatValue answer2Alpha;
	private DialogSettings.Item answer1Item;
	private DialogSettings.Item answer2Item;
	private Guid answer1ItemID;
	private Guid answer2ItemID;
	private RectTransform answer1Rect;
	private RectTransform answer2Rect;
	private CanvasGroup answer1Canvas;
	private CanvasGroup answer2Canvas;
	private Text answer1Text;
	private Text answer2Text;
	/// <summary>
	/// Top offset for the next item; each item is placed at -y.
	/// </summary>
	private float y;
	/// <summary>
	/// Time of the last scheduled reveal, which Update advances in steps of 0.35 s.
	/// </summary>
	private float ticks;
	/// <summary>
	/// Quests queued by AddQuest; DoAnswer takes the last one first.
	/// </summary>
	private List<ActiveQuestController> quests = new List<ActiveQuestController>();
	/// <summary>
	/// -1 means no open is pending; otherwise it holds the time of the first Open(quest) call.
	/// </summary>
	private float openningTime = -1;

	#endregion



	#region Methods

	protected override void Awake()
	{
		base.Awake();

		scrollRect = scroll.GetComponent<RectTransform>();
		answer1.onClick.AddListener(OnAnswer1Click);
		answer2.onClick.AddListener(OnAnswer2Click);
		answer1Rect = answer1.GetComponent<RectTransform>();
		answer2Rect = answer2.GetComponent<RectTransform>();
		answer1Canvas = answer1.GetComponent<CanvasGroup>();
		answer2Canvas = answer2.GetComponent<CanvasGroup>();
		answer1Text = answer1.GetComponentInChildren<Text>();
		answer2Text = answer2.GetComponentInChildren<Text>();
		answer1X = answer1Rect.anchoredPosition.x;
		answer2X = answer2Rect.anchoredPosition.x;
	}

	public void Open(ActiveQuestController quest)
	{
		// Opening takes two calls. The first only records the time, and only a call at least 1 s
		// later really opens the dialog. For example, a first call at t=10 is followed by a call
		// at 10.5 that is ignored and a call at 11.2 that opens and resets the timer.
		if (openningTime < 0)
		{
			openningTime = Time.time;
		}
		else if (Time.time - openningTime >= 1)
		{
			openningTime = -1;

			this.quest = quest;
			dialog = quest.Model.ActiveDialog;

			Open();
		}
	}

	public void AddQuest(ActiveQuestController newQuest)
	{
		// Only quests with the same IsMain flag as the current quest are queued. quest must
		// already be set by an earlier Open.
		if (quest.Model.Settings.IsMain == newQuest.Model.Settings.IsMain)
		{
			quests.Add(newQuest);
		}
	}

	protected override void OnOpening()
	{
		base.OnOpening();

		character = null;

		content.SetActiveChildren(false);
		history.Clear();

		// Content starts 55 units down, and height is a FloatValue that begins at y.
		y = 55;
		itemIndex = 0;
		emptyHeight = 0;
		height = new FloatValue(y, 0.35f, Utils.Serp2);

		if (quest.Model.Settings.IsMain)
		{
			// The hero's earlier conversation is replayed with toHistory false, so it is not
			// stored twice. IDs missing from Game.Settings.DialogItems are skipped.
			foreach (Guid itemID in Game.Model.CurrentHero.DialogHistory)
			{
				DialogSettings.Item item;

				if (Game.Settings.DialogItems.TryGetValue(itemID, out item))
				{
					AddDialogItem(item, itemID, false);
				}
			}

			emptyHeight = scrollRect.sizeDelta.y - 50;
			height.EndValue += emptyHeight;
		}

		answer1Alpha = new FloatValue(0, 0.35f, Utils.Serp2);
		answer2Alpha = new FloatValue(0, 0.35f, Utils.Serp2);
		answer1Item = answer2Item = null;
		answer1Canvas.blocksRaycasts = false;
		answer2Canvas.blocksRaycasts = false;

		// Reveals the first item at once, without waiting for the 0.35 s timer.
		AddDialogItem();

		// Snaps height to its end value and the content to scrollTo, so the window opens without a
		// grow or scroll animation.
		height.BeginValue = height.EndValue;
		content.sizeDelta = new Vector2(content.sizeDelta.x, height.EndValue);
		content.anchoredPosition = new Vector2(content.anchoredPosition.x, scrollTo);
		scrollTicks = 1;
		ticks = Time.time;

		// In the village, the portrait is the quest giver; without one, it falls back to the
		// character of the first dialog item that has one.
		if (Game.IsVillage)
		{
			character = quest.Model.Settings.QuestGiver;

			if (character == null)
			{
				for (int i = 0; i < dialog.Count; i++)
				{
					DialogSettings.Item item = dialog.GetItem(i);

					if (item.Character != null)
					{
						character = item.Character;

						break;
					}
				}
			}
		}

		if (character != null && character.BigImage != null)
		{
			characterGroup.alpha = 1;
			characterImage.sprite = character.BigImage;
			characterText.text = character.Name;
			characterImage.transform.localPosition = character.ShopImagePosition + character.QuestDialogImagePosition;
			characterImage.rectTransform.sizeDelta = character.BigImage.bounds.size;
			// With a portrait shown the window moves to x 134; otherwise it sits at x 0.
			transform.localPosition = new Vector3(134 , transform.localPosition.y, transform.localPosition.z);
		}
		else
		{
			characterGroup.alpha = 0;
			transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
		}
	}
	
	private void AddDialogItem()
	{
		// While an answer is waiting on screen, reveals pause: Update keeps calling this method,
		// but nothing happens until DoAnswer clears answer1Item.
		if (answer1Item != null)
		{
			return;
		}

		if (dialog != null && itemIndex < dialog.Count)
		{
			DialogSettings.Item item = dialog.GetItem(itemIndex);
			Guid itemID = dialog.GetItemID(itemIndex);

			// An Answer item becomes button 1, and an Answer right after it becomes button 2, with
			// itemIndex advancing for each. A single answer is centred at x 0, while two answers
			// go back to the x positions saved in Awake.
			if (item.Type == DialogSettings.Item.ItemType.Answer)
			{
				answer1Item = item;
				answer1ItemID = itemID;
				answer1Alpha.EndValue = 1;
				answer1Text.text = item.Answer;
				answer1Canvas.blocksRaycasts = true;
				++itemIndex;

				if (itemIndex < dialog.Count)
				{
					item = dialog.GetItem(itemIndex);

					if (item.Type == DialogSettings.Item.ItemType.Answer)
					{
						answer2Item = item;
						answer2ItemID = dialog.GetItemID(itemIndex);
						answer2Alpha.EndValue = 1;
						answer2Text.text = item.Answer;
						answer2Canvas.blocksRaycasts = true;
						++itemIndex;
					}
				}

				if (answer2Item == null)
				{
					answer1Rect.anchoredPosition = new Vector2(0, answer1Rect.anchoredPosition.y);
				}
				else
				{
					answer1Rect.anchoredPosition = new Vector2(answer1X, answer1Rect.anchoredPosition.y);
					answer2Rect.anchoredPosition = new Vector2(answer2X, answer2Rect.anchoredPosition.y);
				}
			}
			else
			{
				AddDialogItem(item, itemID, true);
				++itemIndex;
			}
		}
		else
		{
			// Past the last item, or with no dialog, the window closes.
			Close();
		}
	}

	private void AddDialogItem(DialogSettings.Item item, Guid id, bool toHistory)
	{
		if (quest.Model.Settings.IsMain && toHistory)
		{
			history.Add(id);
		}

		QuestDialogItem itemComponent = null;

		switch (item.Type)
		{
			case DialogSettings.Item.ItemType.Character:
				itemComponent = DynamicBehaviour.GetInstance<QuestDialogItem>(characterTemplate);
				itemComponent.Image = item.Character.SmallImage;
				break;
			case DialogSettings.Item.ItemType.Answer:
			case DialogSettings.Item.ItemType.HeroText:
				itemComponent = DynamicBehaviour.GetInstance<QuestDialogItem>(heroTemplate);
				break;
			case DialogSettings.Item.ItemType.Separator:
				itemComponent = DynamicBehaviour.GetInstance<QuestDialogItem>(separatorTemplate);
				break;
			default:
				itemComponent = DynamicBehaviour.GetInstance<QuestDialogItem>(textTemplate);
				break;
		}

		itemComponent.transform.SetParent(content, false);
		// Worked example: with y=55 and an item height of 40, the item is placed at -55, y becomes
		// 55+40+25=120, and the end height becomes 120+25+emptyHeight.
		itemComponent.Top = -y;
		itemComponent.Text = item.Text;
		
		float delta = itemComponent.Height + addHeight;
		y += delta;
		emptyHeight = Mathf.Max(0, emptyHeight - delta);
		height.EndValue = y + addHeight + emptyHeight;
		scrollFrom = content.anchoredPosition.y;
		// scrollTo keeps the bottom in view: it is the content height minus the view height, never
		// below 0. A scroll animation starts only when this differs from the current position.
		scrollTo = Mathf.Max(0, height.EndValue - scrollRect.sizeDelta.y);

		if (scrollTo != scrollFrom)
		{
			scrollTicks = 0;
		}
	}

	private void OnAnswer1Click()
	{
		if (answer1Item != null)
		{
			DoAnswer(answer1Item, answer1ItemID);
		}
	}

	private void OnAnswer2Click()
	{
		if (answer2Item != null)
		{
			DoAnswer(answer2Item, answer2ItemID);
		}
	}

	private void DoAnswer(DialogSettings.Item answer, Guid id)
	{
		answer1Canvas.blocksRaycasts = false;
		answer2Canvas.blocksRaycasts = false;
		answer1Item = answer2Item = null;
		answer1Alpha.EndValue = 0;
		answer2Alpha.EndValue = 0;

		bool added = false;

		// If items remain, the answer is shown, or the next item when the answer has no text.
		// Otherwise the dialog is finished before its actions run.
		if (itemIndex < dialog.Count)
		{
			if (answer.Text != string.Empty)
			{
				AddDialogItem(answer, id, true);
			}
			else
			{
				AddDialogItem();
			}

			added = true;
		}
		else
		{
			FinishDialog();
		}

		// Actions can change the quest's active dialog, which is why the check below comes after
		// them.
		Game.QuestSystem.DoActions(quest, answer.Actions);

		// A different active dialog restarts from index 0.
		if (dialog != quest.Model.ActiveDialog)
		{
			dialog = quest.Model.ActiveDialog;
			itemIndex = 0;
		}

		// A queued quest replaces the current one, and its active dialog is used.
		if (quests.Count > 0)
		{
			quest = quests[quests.Count - 1];
			dialog = quest.Model.ActiveDialog;
			itemIndex = 0;
			quests.RemoveAt(quests.Count - 1);
		}

		// When nothing was added because the old dialog had ended, the answer is added now against
		// the new dialog.
		if (dialog == null)
		{
			Close();
		}
		else if (!added)
		{
			if (answer.Text != string.Empty)
			{
				AddDialogItem(answer, id, true);
			}
			else
			{
				AddDialogItem();
			}

			added = true;
		}

		// Restarts the reveal timer, so the next item follows 0.35 s after the answer.
		ticks = Time.time;
	}

	private void FinishDialog()
	{
		// Reached from DoAnswer when the dialog ends and again from OnClosing. Because history is
		// cleared, a second call does not append the same IDs again.
		quest.Model.RemoveDialog(dialog);

		if (quest.Model.Settings.IsMain)
		{
			Game.Model.CurrentHero.DialogHistory.AddRange(history);
		}

		history.Clear();
	}

	protected override void OnClosing()
	{
		FinishDialog();

		base.OnClosing();
	}

	protected override void Update()
	{
		base.Update();

		// Height follows its FloatValue every frame. While scrollTicks is below 1, StopMovement
		// cancels the ScrollRect's own motion, and the position eases from scrollFrom to scrollTo
		// over 0.35 s.
		content.sizeDelta = new Vector2(content.sizeDelta.x, height.Value);

		if (scrollTicks < 1)
		{
			scroll.StopMovement();

			scrollTicks += Time.deltaTime / 0.35f;

			if (scrollTicks >= 1)
			{
				content.anchoredPosition = new Vector2(content.anchoredPosition.x, scrollTo);
			}
			else
			{
				content.anchoredPosition = new Vector2(content.anchoredPosition.x, Utils.Serp2(scrollFrom, scrollTo, scrollTicks));
			}
		}

		answer1Canvas.alpha = answer1Alpha.Value;
		answer2Canvas.alpha = answer2Alpha.Value;

		// Adding 0.35 to ticks, rather than setting it to the current time, keeps a steady
		// schedule. After a long frame several reveals are due, and they are taken one per frame.
		if (Time.time - ticks >= 0.35f)
		{
			ticks += 0.35f;

			AddDialogItem();
		}

		if (character != null && character.BigImage != null)
		{
			characterImage.transform.localPosition = character.ShopImagePosition + character.QuestDialogImagePosition;
		}
	}

	#endregion



	#region IPointerDownHandler implementation

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		clickPos = eventData.position;
	}

	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
	}

	#endregion



	#region IEscapable implementation

	/// <summary>
	/// Escape never closes this dialog.
	/// </summary>
	public override bool IsEscapeClose
	{
		get
		{
			return false;
		}
	}

	#endregion



	#region Properties

	/// <summary>
	/// True from the first Open(quest) call until the call that completes the opening.
	/// </summary>
	public bool IsWaitForOpen
	{
		get
		{
			return openningTime >= 0;
		}
	}

	#endregion
}

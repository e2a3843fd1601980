/*
 * Runs the quest journal window, which shows up to three active quests as buttons beside a detail
 * panel with the current stage's name, description, XP and currency reward and a reward item
 * preview. When the window opens, OnOpening lays the buttons out for the number of active quests,
 * fills the panel with the default quest and then, if Open(quest) was used, switches to that
 * quest. The button handlers and OnOpening share SetQuest, which rebuilds the panel. SetQuest owns
 * the two item preview instances and destroys them on every call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuestJournalDialog : Dialog
{
    #region Properties
    [SerializeField]
    private RectTransform buttons;
    [SerializeField]
    private CanvasGroup info;
    [SerializeField]
    private QuestJournalDialogItem questButton1;
    [SerializeField]
    private QuestJournalDialogItem questButton2;
    [SerializeField]
    private QuestJournalDialogItem questButton3;
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text description;
    [SerializeField]
    private Transform item;
    [SerializeField]
    private Text xp_text;
    [SerializeField]
    private Text price_value;
    [SerializeField]
    private Text price_text;
    [SerializeField]
    private Text noQuestsText;
    [SerializeField]
    private Button close;
    /// <summary>
    /// Reward item preview and its black shadow copy, created by SetQuest and destroyed at the
    /// start of the next SetQuest call.
    /// </summary>
    private Item itemView;
    private Item itemViewShadow;
    private SpriteRenderer mask;
    /// <summary>
    /// Quest to preselect, set by Open(quest) before the base Open so that OnOpening can see it,
    /// and cleared in OnClosed so a later plain Open starts on the default quest.
    /// </summary>
    private ActiveQuestController selectQuest;
    #endregion
    #region Behaviour methods
    protected override void Awake()
    {
        base.Awake();
        questButton1.GetComponent<Button>().onClick.AddListener(OnQuest1);
        questButton2.GetComponent<Button>().onClick.AddListener(OnQuest2);
        questButton3.GetComponent<Button>().onClick.AddListener(OnQuest3);
        close.onClick.AddListener(Close);
        // The first SpriteRenderer under the item holder, taken once and later given to both
        // preview instances as their mask.
        mask = item.GetComponentInChildren<SpriteRenderer>();
    }
    #endregion
    #region DialogBase methods
    public void Open(ActiveQuestController quest)
    {
        selectQuest = quest;
        Open();
    }
    protected override void OnOpening()
    {
        base.OnOpening();

        noQuestsText.gameObject.SetActive(false);
        // With no quests every button is hidden and the info panel is made transparent.
        // SetQuest(null) only removes the previews, so the texts keep their old values under alpha
        // 0.
        if (Game.QuestSystem.ActiveQuests.Count == 0)
        {
            questButton1.gameObject.SetActive(false);
            questButton2.gameObject.SetActive(false);
            questButton3.gameObject.SetActive(false);
            SetQuest(null);
            info.alpha = 0;
            noQuestsText.gameObject.SetActive(true);
        }
        else if (Game.QuestSystem.ActiveQuests.Count == 1)
        {
            questButton1.gameObject.SetActive(false);
            questButton2.gameObject.SetActive(true);
            questButton3.gameObject.SetActive(false);
            // A single quest goes on the middle button with no offset, so that one button is
            // centred.
            questButton2.IsActive = true;
            questButton2.XOffset = 0;
            questButton2.Quest = Game.QuestSystem.ActiveQuests.Values[0];
            buttons.anchoredPosition = new Vector2(0, 0);
            SetQuest(questButton2.Quest);
            info.alpha = 1;
        }
        else if (Game.QuestSystem.ActiveQuests.Count == 2)
        {
            questButton1.gameObject.SetActive(true);
            questButton2.gameObject.SetActive(true);
            questButton3.gameObject.SetActive(false);
            questButton1.IsActive = true;
            questButton2.IsActive = false;
            questButton2.XOffset = 30;
            questButton1.Quest = Game.QuestSystem.ActiveQuests.Values[1];
            questButton2.Quest = Game.QuestSystem.ActiveQuests.Values[0];
            buttons.anchoredPosition = new Vector2(110, 0);
            SetQuest(questButton1.Quest);
            info.alpha = 1;
        }
        else
        {
            questButton1.gameObject.SetActive(true);
            questButton2.gameObject.SetActive(true);
            questButton3.gameObject.SetActive(true);
            questButton1.IsActive = false;
            questButton2.IsActive = true;
            questButton3.IsActive = false;
            questButton2.XOffset = 0;
            questButton1.Quest = Game.QuestSystem.ActiveQuests.Values[1];
            questButton2.Quest = Game.QuestSystem.ActiveQuests.Values[0];
            questButton3.Quest = Game.QuestSystem.ActiveQuests.Values[2];
            buttons.anchoredPosition = new Vector2(0, 0);
            SetQuest(questButton2.Quest);
            info.alpha = 1;
        }

        // The preselected quest is matched by reference against the three buttons. If none match,
        // the default selection stays.
        if (selectQuest != null)
        {
            if (questButton1.Quest == selectQuest)
            {
                OnQuest1();
            }
            else if (questButton2.Quest == selectQuest)
            {
                OnQuest2();
            }
            else if (questButton3.Quest == selectQuest)
            {
                OnQuest3();
            }

            // Copies each animation target into its start value so the buttons do not animate into
            // place as the window opens.
            questButton1.QuickUpdate();
            questButton2.QuickUpdate();
            questButton3.QuickUpdate();
        }
    }
    protected override void OnClosed()
    {
        base.OnClosed();
        selectQuest = null;
    }
    /// <summary>
    /// Rebuilds the detail panel. A quest whose StageIndex is outside its stage list gets no texts
    /// and no preview.
    /// </summary>
    private void SetQuest(ActiveQuestController quest)
    {
        if (itemView != null)
        {
            Destroy(itemView.gameObject);
            itemView = null;
        }

        if (itemViewShadow != null)
        {
            Destroy(itemViewShadow.gameObject);
            itemViewShadow = null;
        }

        if (quest != null && quest.Model.StageIndex >= 0 && quest.Model.StageIndex < quest.Model.Settings.Items.Count)
        {
            // The stage name is a format string: argument 0 is the quest's current goal value and
            // argument 1 is the goal value of that stage.
            _name.text = string.Format(quest.Model.Settings.Items[quest.Model.StageIndex].Name, quest.Model.Goal.Value, quest.Model.Settings.Items[quest.Model.StageIndex].Goal.Value);
            description.text = quest.Model.Settings.Items[quest.Model.StageIndex].Description;
            xp_text.text = quest.Model.Settings.Reward.XP.ToString();
            price_value.text = quest.Model.Settings.Reward.Price.Value.ToString();
            switch (quest.Model.Settings.Reward.Price.Currency)
            {
                case Currency.Gold:
                    price_text.text = Strings.Common.Gold;
                    break;

                case Currency.Diamonds:
                    price_text.text = Strings.Common.Diamonds;
                    break;

                default:
                    // Any reward currency other than Gold or Diamonds throws, so a new currency
                    // needs a case here.
                    throw new Exception();
            }

            ItemModel model = quest.Model.RewardItem;
            if (model != null)
            {
                itemView = Instantiate(model.TemplateSettings.Template);
                itemView.Model = model;
                itemView.Type = ItemViewType.ItemDialog;
                itemView.SetSortingOrder(2);
                itemView.transform.localPosition = new Vector3(0, 0, 0);
                Utils.AddChild(item, itemView, false);

                // The shadow is a second instance of the same template, drawn black at sorting
                // order 1 behind the main one at order 2, offset by 7 and -7 and pushed 50 back in
                // z.
                itemViewShadow = Instantiate(model.TemplateSettings.Template);
                itemViewShadow.UseEffect = false;
                itemViewShadow.Model = model;
                itemViewShadow.Type = ItemViewType.ItemDialog;
                itemViewShadow.SetSortingOrder(1);
                itemViewShadow.Color = new Color(0, 0, 0, 1);
                itemViewShadow.transform.localPosition = new Vector3(7, -7, 50);
                Utils.AddChild(item, itemViewShadow, false);

                itemView.Mask = itemViewShadow.Mask = mask;
            }
        }
    }

    /// <summary>
    /// Each handler selects one button and slides the middle button to make room: XOffset is 30
    /// when the first is selected, 0 for the middle and -30 for the third.
    /// </summary>
    private void OnQuest1()
    {
        questButton1.IsActive = true;
        questButton2.IsActive = false;
        questButton2.XOffset = 30;
        questButton3.IsActive = false;
        SetQuest(questButton1.Quest);
    }

    private void OnQuest2()
    {
        questButton1.IsActive = false;
        questButton2.IsActive = true;
        questButton2.XOffset = 0;
        questButton3.IsActive = false;
        SetQuest(questButton2.Quest);
    }

    private void OnQuest3()
    {
        questButton1.IsActive = false;
        questButton2.IsActive = false;
        questButton2.XOffset = -30;
        questButton3.IsActive = true;
        SetQuest(questButton3.Quest);
    }

    #endregion
}

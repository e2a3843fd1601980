/*
 * Runs an end-of-level dialog in a fixed order. One of OpenComplate, OpenDie or OpenTime records
 * the outcome and shows its icon. OnOpening then rebuilds the row of level slots, picks captions
 * and buttons, and snapshots eight statistics. OnOpened starts ProgressAnimation, which plays the
 * slot, icon and statistics animations one after another. Each StatisticsItem pairs three UI
 * elements with one statistic type: Begin works out the new total and record flag, and End, called
 * from OnClosing, writes them to the hero. The button handlers apply the outcome to the dungeon
 * and hero models and then call Close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProgressDialog : Dialog
{
    #region Classes

    /// <summary>
    /// Outcome shown by the dialog. OnClosing sets Unknown, and OnOpening's switch throws for
    /// Unknown, so a Type must be set before each opening.
    /// </summary>
    public enum ProgressType
    {
        Unknown,
        Complate,
        Die,
        Time
    }

    /// <summary>
    /// One statistics row: a caption, a value text and a record cup, tied to one StatisticsModel
    /// value type.
    /// </summary>
    public class StatisticsItem
    {
        public Text caption;
        public Text value;
        public Image cup;
        public StatisticsModel.ValueType type;
        public int beginValue;
        public int endValue;
        public bool IsTextAnimationFinished = false;
        public bool IsValueAnimationFinished = false;

        public StatisticsItem(Text caption, Text value, Image cup, StatisticsModel.ValueType type)
        {
            this.caption = caption;
            this.value = value;
            this.cup = cup;
            this.type = type;
        }

        /// <summary>
        /// True when the run pushes this statistic's total above the hero's stored record; set only
        /// in Begin.
        /// </summary>
        public bool IsRecord { get; private set; }

        /// <summary>
        /// Adds this run's value to the stored dungeon total to get endValue. For example, 12
        /// stored plus 5 this run gives a count from 12 to 17, and IsRecord is set if 17 beats the
        /// record. All three elements are hidden so that TextAnimation can fade them in.
        /// </summary>
        public void Begin()
        {
            IsTextAnimationFinished = false;
            IsValueAnimationFinished = false;
            IsRecord = false;

            beginValue = Game.Model.CurrentHero.DangeonStatistics.GetValue(type);
            endValue = beginValue + Game.Model.CurrentHero.CurrentStatistics.GetValue(type);
            if (endValue > Game.Model.CurrentHero.RecordStatistics.GetValue(type))
            {
                IsRecord = true;
            }

            Utils.SetAlpha(caption, 0.0f);
            Utils.SetAlpha(value, 0.0f);
            Utils.SetAlpha(cup, 0.0f);
        }

        /// <summary>
        /// Commits endValue as the new dungeon total and raises the record when it is beaten.
        /// OnClosing calls this whether or not the animations finished, so the stored totals do not
        /// depend on the player waiting.
        /// </summary>
        public void End()
        {
            Game.Model.CurrentHero.DangeonStatistics.SetValue(type, endValue);
            if (endValue > Game.Model.CurrentHero.RecordStatistics.GetValue(type))
            {
                Game.Model.CurrentHero.RecordStatistics.SetValue(type, endValue);
            }
        }

        /// <summary>
        /// Fades caption and value in over 0.5 seconds: progress grows by deltaTime / 0.5 each
        /// frame and is clamped at 1. The caption is offset from its starting x by Utils.Serp
        /// between -50 and 0. The value shows beginValue until ValueAnimation counts it up.
        /// </summary>
        public IEnumerator TextAnimation()
        {
            value.text = beginValue.ToString();

            float animationTicks = 0.0f;
            float animationLength = 0.5f;
            float captionX = caption.transform.position.x;
            while (animationTicks < 1.0f)
            {
                animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                float alpha = Utils.Serp2(animationTicks);
                Utils.SetAlpha(caption, alpha);
                Utils.SetAlpha(value, alpha);

                caption.transform.position = new Vector3(captionX + Utils.Serp(-50.0f, 0.0f, animationTicks), caption.transform.position.y, caption.transform.position.z);

                yield return null;
            }

            // ProgressAnimation polls this flag and starts no count-up until every item has set
            // it.
            IsTextAnimationFinished = true;
        }

        public IEnumerator ValueAnimation()
        {
            float animationTicks;
            float animationLength;

            // When the run added nothing, both the count-up and the pulse are skipped and the flag
            // is set at once.
            if (beginValue != endValue)
            {
                animationTicks = 0.0f;
                animationLength = 0.5f;
                

                while (animationTicks < 1.0f)
                {
                    animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                    // The value is cast to int, so the text changes only when the whole number
                    // changes, and the counter sound plays once per change rather than once per
                    // frame.
                    string newText = ((int) Utils.Serp(beginValue, endValue, animationTicks)).ToString();
                    if (value.text != newText)
                    {
                        Game.Settings.Sound.GUI.ScoreCounter.Play();
                        value.text = newText;
                    }

                    yield return null;
                }

                animationTicks = 0.0f;
                animationLength = 0.5f;
                while (animationTicks < 1.0f)
                {
                    animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                    // Pulses the value's scale once counting ends. The Serp2 input runs from 0 to
                    // 2 over the half second and is scaled by 0.25 around 1.
                    float scale = 1.0f + Utils.Serp2(animationTicks * 2.0f) * 0.25f;
                    value.transform.localScale = new Vector3(scale, scale, scale);

                    yield return null;
                }
            }

            IsValueAnimationFinished = true;
        }

        /// <summary>
        /// Fades the cup in over 0.5 seconds, with its scale at 1 plus Utils.Serp2(0.5, 0, t).
        /// ProgressAnimation starts this only for items with IsRecord, and only when showRecords is
        /// set.
        /// </summary>
        public IEnumerator RecordAnimation()
        {
            float animationTicks = 0.0f;
            float animationLength = 0.5f;
            while (animationTicks < 1.0f)
            {
                animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                float scale = 1.0f + Utils.Serp2(0.5f, 0.0f, animationTicks);
                Utils.SetAlpha(cup, Utils.Serp2(animationTicks));
                
                cup.transform.localScale = new Vector3(scale, scale, scale);

                yield return null;
            }
            
        }
    }

    #endregion

    #region Serislizables

    [SerializeField] private Text caption;
    [SerializeField] private RectTransform nextGroup;

    [SerializeField] private Text nextCaption;
    [SerializeField] private Text nextCaption1;
    [SerializeField] private Text nextCaption2;
    [SerializeField] private Image nextImage;

    [SerializeField] private Text killsCaption;
    [SerializeField] private Text xpCaption;
    [SerializeField] private Text roomsCaption;
    [SerializeField] private Text barrelsCaption;
    [SerializeField] private Text healthCaption;
    [SerializeField] private Text goldCaption;
    [SerializeField] private Text scrollsCaption;
    [SerializeField] private Text bottlesCaption;

    [SerializeField] private Text killsText;
    [SerializeField] private Text xpText;
    [SerializeField] private Text roomsText;
    [SerializeField] private Text barrelsText;
    [SerializeField] private Text healthText;
    [SerializeField] private Text goldText;
    [SerializeField] private Text scrollsText;
    [SerializeField] private Text bottlesText;

    [SerializeField] private Image killsCup;
    [SerializeField] private Image xpCup;
    [SerializeField] private Image roomsCup;
    [SerializeField] private Image barrelsCup;
    [SerializeField] private Image healthCup;
    [SerializeField] private Image goldCup;
    [SerializeField] private Image scrollsCup;
    [SerializeField] private Image bottlesCup;

    [SerializeField] private Button continueButton;
    [SerializeField] private Button villageButton;
    /// <summary>
    /// Label of villageButton, found in Awake. OnOpening resets it to the village text each time,
    /// and the retry case replaces that with the retry text.
    /// </summary>
    private Text villageButtonText;

    [SerializeField] private Transform slotsPanel;
    [SerializeField] private ProgressDialogSlot bigTemplate;
    [SerializeField] private ProgressDialogSlot smallTemplate;
    [SerializeField] private Image forestImage;
    [SerializeField] private Image dangeonImage;
    [SerializeField] private Image timeImage;
    [SerializeField] private Image deathImage;

    #endregion

    private RectTransform nextCaptionRect;
    private RectTransform nextCaption1Rect;
    private RectTransform nextCaption2Rect;
    /// <summary>
    /// How far ProgressAnimation moves slotsPanel left when the next block of slots is revealed.
    /// </summary>
    private float slideX;
    /// <summary>
    /// Count of leading slots faded out during the slide; zero skips the whole slide step.
    /// </summary>
    private int hideSlotsCount;
    private int showSlotsCount;
    /// <summary>
    /// Tries left after this death, swapped into nextCaption1 by ProgressAnimation; stays -1 for
    /// any other outcome.
    /// </summary>
    private int dieAnimation;
    private bool showRecords;
    /// <summary>
    /// Turns credited after a completed block. Zeroed once they are handed on, so they are never
    /// given twice.
    /// </summary>
    private int turnsAdd;
    /// <summary>
    /// Set for a death in a forest's first block, where the village button becomes retry.
    /// </summary>
    private bool retry;
    /// <summary>
    /// Slot of the next level, given the open animation on completion; null otherwise.
    /// </summary>
    private ProgressDialogSlot openSlot;
    private List<ProgressDialogSlot> slots = new List<ProgressDialogSlot>();
    private List<StatisticsItem> items = new List<StatisticsItem>();
    /// <summary>
    /// Slots given the close animation on time-out or on a death that uses the last try.
    /// </summary>
    private List<ProgressDialogSlot> closeSlots = new List<ProgressDialogSlot>();
    private Image progressImage;
    private bool goVillage;

    public ProgressType Type;

    #region Unity

    /// <summary>
    /// Builds the eight statistics rows once. Their order here is the order in which rows fade in,
    /// count up and show cups. Also caches the caption RectTransforms that OnOpening resizes.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        villageButtonText = villageButton.GetComponentInChildren<Text>();

        continueButton.onClick.AddListener(OnContinueClick);
        villageButton.onClick.AddListener(OnVillageClick);

        items.Add(new StatisticsItem(killsCaption, killsText, killsCup, StatisticsModel.ValueType.Killed));
        items.Add(new StatisticsItem(xpCaption, xpText, xpCup, StatisticsModel.ValueType.XP));
        items.Add(new StatisticsItem(roomsCaption, roomsText, roomsCup, StatisticsModel.ValueType.Rooms));
        items.Add(new StatisticsItem(barrelsCaption, barrelsText, barrelsCup, StatisticsModel.ValueType.Barrels));
        items.Add(new StatisticsItem(healthCaption, healthText, healthCup, StatisticsModel.ValueType.Health));
        items.Add(new StatisticsItem(goldCaption, goldText, goldCup, StatisticsModel.ValueType.Gold));
        items.Add(new StatisticsItem(scrollsCaption, scrollsText, scrollsCup, StatisticsModel.ValueType.Scrolls));
        items.Add(new StatisticsItem(bottlesCaption, bottlesText, bottlesCup, StatisticsModel.ValueType.Bottles));

        nextCaptionRect = nextCaption.GetComponent<RectTransform>();
        nextCaption1Rect = nextCaption1.GetComponent<RectTransform>();
        nextCaption2Rect = nextCaption2.GetComponent<RectTransform>();
    }

    #endregion

    /// <summary>
    /// goVillage forces the village button instead of continue. Only the icon matching the dungeon
    /// type is shown. OnOpening takes progressImage from whichever icon is active, so the icons
    /// must be set before Open.
    /// </summary>
    public void OpenComplate(bool goVillage)
    {
        this.goVillage = goVillage;
        Type = ProgressType.Complate;

        timeImage.gameObject.SetActive(false);
        deathImage.gameObject.SetActive(false);
        forestImage.gameObject.SetActive(Game.Dangeon.Model.Type == DangeonType.Forest);
        dangeonImage.gameObject.SetActive(Game.Dangeon.Model.Type == DangeonType.Dangeon);

        Open();
    }

    /// <summary>
    /// Shows only the death icon; the remaining-tries text and the buttons are set in OnOpening.
    /// </summary>
    public void OpenDie()
    {
        Type = ProgressType.Die;

        timeImage.gameObject.SetActive(false);
        deathImage.gameObject.SetActive(true);
        forestImage.gameObject.SetActive(false);
        dangeonImage.gameObject.SetActive(false);

        Open();
    }

    /// <summary>
    /// Shows only the time icon; OnOpening gives this outcome only the village button.
    /// </summary>
    public void OpenTime()
    {
        Type = ProgressType.Time;

        timeImage.gameObject.SetActive(true);
        deathImage.gameObject.SetActive(false);
        forestImage.gameObject.SetActive(false);
        dangeonImage.gameObject.SetActive(false);

        Open();
    }

    #region Dialog

    /// <summary>
    /// Resets all per-opening state first, so nothing from a previous opening carries over into
    /// this one.
    /// </summary>
    protected override void OnOpening()
    {
        base.OnOpening();

        Game.Settings.Sound.GUI.EnterStatScreen.Play();

        foreach (StatisticsItem i in items)
        {
            i.Begin();
        }

        openSlot = null;
        closeSlots.Clear();
        slideX = 0.0f;
        hideSlotsCount = 0;
        dieAnimation = -1;
        showRecords = false;
        turnsAdd = 0;
        retry = false;

        if (progressImage != null)
        {
            Destroy(progressImage.material);
        }

        // progressImage follows the active icon, checked in this order.
        if (timeImage.gameObject.activeSelf)
        {
            progressImage = timeImage;
        }
        else if (deathImage.gameObject.activeSelf)
        {
            progressImage = deathImage;
        }
        else if (dangeonImage.gameObject.activeSelf)
        {
            progressImage = dangeonImage;
        }
        else if (forestImage.gameObject.activeSelf)
        {
            progressImage = forestImage;
        }

        // A new Material for each opening keeps the dimming that ProgressAnimation applies to this
        // image off every other user of the sprite shader. Saturation and color start at full.
        progressImage.material = new Material(Game.Shaders.Sprites);
        Utils.SetSaturate(progressImage.material, 1.0f);

        progressImage.color = Color.white;

        // Undoes the slide left by a previous opening.
        slotsPanel.transform.localPosition = new Vector3(0.0f, slotsPanel.transform.localPosition.y, slotsPanel.transform.localPosition.z);

        slots.Clear();
        // Levels are grouped into blocks of step levels.
        int step = Mathf.RoundToInt(Game.Settings.Room.Devider + 1);
        Utils.ClearChildren(slotsPanel);
        // Worked example with step 5: at level 7, minLevel is 7 - 2 = 5 and maxLevel is 10, giving
        // slots 5 to 10 with big slots at both ends. At level 3, minLevel 0 is raised to 1 and
        // maxLevel stays 5.
        int minLevel = Game.Model.CurrentBuilding.Dangeon.Level - (Game.Model.CurrentBuilding.Dangeon.Level % step);
        int maxLevel = minLevel + step;
        if (minLevel < 1) minLevel = 1;
        float left = 0.0f;
        for (int i = minLevel; i <= maxLevel; i++)
        {
            ProgressDialogSlot newSlot;
            if (i == minLevel || i == maxLevel)
            {
                newSlot = Instantiate(bigTemplate);
            }
            else
            {
                newSlot = Instantiate(smallTemplate);
            }

            newSlot.Initialize(i, i == maxLevel, slotsPanel);
            slots.Add(newSlot);
            // On completion, the slot for level + 1 opens. On time-out, or on a death with
            // FailedCount at least ContinueCount - 1 (the last try), every shown slot up to the
            // current level closes.
            if (Type == ProgressType.Complate)
            {
                if (i == Game.Model.CurrentBuilding.Dangeon.Level + 1)
                {
                    openSlot = newSlot;
                }
            }
            else if (Type == ProgressType.Time || (Type == ProgressType.Die && Game.Dangeon.Model.FailedCount >= Game.Model.CurrentBuilding.Settings.ContinueCount - 1))
            {
                if (i <= Game.Model.CurrentBuilding.Dangeon.Level)
                {
                    closeSlots.Add(newSlot);
                }
            }

            RectTransform newRect = newSlot.GetComponent<RectTransform>();
            // Slots are laid side by side, with anchoredPosition at each slot's center and left as
            // the running width. For example, widths 100 and 60 put the centers at 50 and 130, and
            // left ends at 160.
            newRect.anchoredPosition = new Vector2(left + newRect.sizeDelta.x * 0.5f, newRect.anchoredPosition.y);
            left += newRect.sizeDelta.x;
        }

        // Completing a block's last level appends the next block's step slots, invisible, to the
        // right of the row for the slide. Example with step 5 at level 9: minLevel 5, maxLevel 10,
        // hideSlotsCount 5, plus five new slots whose last one is big.
        if ((Game.Model.CurrentBuilding.Dangeon.Level + 1) % step == 0 && Type == ProgressType.Complate)
        {
            showRecords = true;
            showSlotsCount = step;
            hideSlotsCount = maxLevel - minLevel;
            float otherLeft = left;
            for (int i = 0; i < step; i++)
            {
                ProgressDialogSlot newSlot;
                if (i == step - 1)
                {
                    newSlot = Instantiate(bigTemplate);
                }
                else
                {
                    newSlot = Instantiate(smallTemplate);
                }

                // New slots get int.MaxValue as their level and start at Alpha 0;
                // ProgressAnimation fades them in.
                newSlot.Initialize(int.MaxValue, i == step - 1, slotsPanel);
                newSlot.Alpha = 0.0f;
                slots.Add(newSlot);
                RectTransform newRect = newSlot.GetComponent<RectTransform>();
                newRect.anchoredPosition = new Vector2(otherLeft + newRect.sizeDelta.x * 0.5f, newRect.anchoredPosition.y);
                otherLeft += newRect.sizeDelta.x;

                if (i != step - 1)
                {
                    slideX += newRect.sizeDelta.x;
                }
            }

            // slideX averages the original row width with the width of the new slots except their
            // last one. For example, left 500 and four new slots of 80 give (320 + 500) / 2 = 410.
            slideX = (slideX + left) * 0.5f;
            // Credits the turns spent, TurnsBase - TurnsLeft but never below 0. ProgressAnimation
            // shows the credit through AddTime; if the village button is pressed first,
            // OnVillageClick adds it to HiddenTurnsAdd instead.
            turnsAdd = Mathf.Max(0, Game.Model.CurrentHero.TurnsBase - Game.Model.CurrentHero.TurnsLeft);
        }

        // Moves every child left by half the original row width. This centers the original row on
        // the panel, and appended slots keep their place to its right.
        for (int i = 0; i < slotsPanel.childCount; i++)
        {
            Transform child = slotsPanel.GetChild(i).transform;
            child.localPosition = new Vector3(child.localPosition.x - (left * 0.5f), child.localPosition.y, child.localPosition.z);
        }
        
        // Reset every opening, because the die-with-retry case below overwrites it.
        villageButtonText.text = Strings.Dialogs_Progress.Village;
        switch (Type)
        {
            case ProgressType.Complate:
                caption.text = Strings.Dialogs_Progress.LevelComplate;
                nextCaption.text = string.Format(Strings.Dialogs_Progress.NextLevel, DangeonController.GetLevelString(Game.Model.CurrentBuilding.Dangeon.Level + 1));
                nextCaption1.text = string.Empty;
                nextCaption2.text = string.Empty;
                Utils.SetAlpha(nextImage, 1.0f);

                // Finishing a forest's first block shows only the village button, placed at the
                // continue button's height. Zeroing hideSlotsCount skips the slide, but
                // showRecords remains set from the check above.
                if (Game.Model.CurrentBuilding.Dangeon.Level + 1 == step && Game.Model.CurrentBuilding.Dangeon.Type == DangeonType.Forest)
                {
                    villageButton.gameObject.SetActive(true);
                    continueButton.gameObject.SetActive(false);
                    villageButton.transform.localPosition = new Vector3(0.0f, continueButton.transform.localPosition.y, continueButton.transform.localPosition.z);

                    hideSlotsCount = 0;
                }
                else
                {
                    // Any other block end, or goVillage, also leaves only the village button;
                    // otherwise only continue is shown.
                    if ((Game.Model.CurrentBuilding.Dangeon.Level + 1) % step == 0 || goVillage)
                    {
                        continueButton.gameObject.SetActive(false);
                        villageButton.gameObject.SetActive(true);
                        villageButton.transform.localPosition = new Vector3(0.0f, villageButton.transform.localPosition.y, villageButton.transform.localPosition.z);
                    }
                    else
                    {
                        continueButton.gameObject.SetActive(true);
                        villageButton.gameObject.SetActive(false);
                        continueButton.transform.localPosition = new Vector3(0.0f, continueButton.transform.localPosition.y, continueButton.transform.localPosition.z);
                    }
                }
                break;
            case ProgressType.Die:
                caption.text = Strings.Dialogs_Progress.Die;
                nextCaption.text = Strings.Dialogs_Progress.DieTry + " ";
                // Tries remaining. For example, ContinueCount 3 and FailedCount 0 show 3,
                // dieAnimation becomes 2, and ProgressAnimation swaps the 2 in mid-pulse.
                nextCaption1.text = (Game.Model.CurrentBuilding.Settings.ContinueCount - Game.Dangeon.Model.FailedCount).ToString();
                nextCaption2.text = string.Empty;
                Utils.SetAlpha(nextImage, 1.0f);

                dieAnimation = Game.Model.CurrentBuilding.Settings.ContinueCount - Game.Dangeon.Model.FailedCount - 1;

                villageButton.gameObject.SetActive(true);
                continueButton.gameObject.SetActive(false);
                villageButton.transform.localPosition = new Vector3(0.0f, villageButton.transform.localPosition.y, villageButton.transform.localPosition.z);
                // Record cups appear after a death only when one try was left, which is the same
                // case that closes slots.
                if (Game.Model.CurrentBuilding.Settings.ContinueCount - Game.Dangeon.Model.FailedCount == 1)
                {
                    showRecords = true;
                }
                // A death within a forest's first block turns the village button into retry. The
                // try countdown is skipped, and OnVillageClick restarts the dungeon instead of
                // returning to the village.
                if (Game.Model.CurrentBuilding.Dangeon.Level + 1 <= step && Game.Model.CurrentBuilding.Dangeon.Type == DangeonType.Forest)
                {
                    villageButtonText.text = Strings.Dialogs_Progress.Retry;
                    retry = true;
                }
                break;
            case ProgressType.Time:
                caption.text = Strings.Dialogs_Progress.Time;
                nextCaption.text = string.Empty;
                nextCaption1.text = string.Empty;
                nextCaption2.text = string.Empty;
                Utils.SetAlpha(nextImage, 0.0f);

                villageButton.gameObject.SetActive(true);
                continueButton.gameObject.SetActive(false);
                villageButton.transform.localPosition = new Vector3(0.0f, villageButton.transform.localPosition.y, villageButton.transform.localPosition.z);
                showRecords = true;
                break;
            default:
                throw new System.Exception();
        }

        // Each next-caption piece is sized to its text's preferred width, and the group to the sum
        // of the three.
        nextCaptionRect.sizeDelta = new Vector2(nextCaption.preferredWidth, nextCaptionRect.sizeDelta.y);
        nextCaption1Rect.sizeDelta = new Vector2(nextCaption1.preferredWidth, nextCaption1Rect.sizeDelta.y);
        nextCaption2Rect.sizeDelta = new Vector2(nextCaption2.preferredWidth, nextCaption2Rect.sizeDelta.y);
        nextGroup.sizeDelta = new Vector2(nextCaptionRect.sizeDelta.x + nextCaption1Rect.sizeDelta.x + nextCaption2Rect.sizeDelta.x, nextGroup.sizeDelta.y);

        // Buttons stay disabled during the opening transition. ProgressAnimation enables them when
        // it starts, so the player can leave mid-animation; OnClosing still commits the totals.
        villageButton.interactable = false;
        continueButton.interactable = false;
    }

    protected override void OnOpened()
    {
        base.OnOpened();

        StartCoroutine(ProgressAnimation());
    }

    /// <summary>
    /// After a one-second pause, plays the try countdown, the slot open or close animations, the
    /// turn credit, the block slide, the icon dimming, and then the statistics text, values and
    /// record cups, in that order. Each step that animated something sets waitAfterOpen, which adds
    /// one more second before the dimming.
    /// </summary>
    private IEnumerator ProgressAnimation()
    {
        villageButton.interactable = true;
        continueButton.interactable = true;

        yield return new WaitForSeconds(1.0f);

        bool waitAfterOpen = false;
        float animationTicks;
        float animationLength;

        if (dieAnimation >= 0 && !retry)
        {
            animationTicks = 0.0f;
            animationLength = 0.5f;

            bool textChanged = false;
            while (animationTicks < 1.0f)
            {
                animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                // Swaps in the new number at the halfway point of the half-second pulse.
                if (!textChanged && animationTicks >= 0.5f)
                {
                    nextCaption1.text = dieAnimation.ToString();
                    nextCaption1Rect.sizeDelta = new Vector2(nextCaption1.preferredWidth, nextCaption1Rect.sizeDelta.y);
                }

                float scale = 1.0f + Utils.Serp2(animationTicks * 2.0f) * 0.25f;
                nextCaption1.transform.localScale = new Vector3(scale, scale, scale);

                yield return null;
            }
        }

        if (openSlot != null)
        {
            // The open animation is awaited, so the later steps start only after it ends.
            yield return StartCoroutine(openSlot.OpenAnimation());

            waitAfterOpen = true;
        }

        // Close animations start from the highest level down, 0.25 seconds apart. They are not
        // awaited, and no delay follows the start of the lowest slot.
        for (int i = closeSlots.Count - 1; i >= 0; i--)
        {
            StartCoroutine(closeSlots[i].CloseAnimation());
            if (i != 0)
            {
                yield return new WaitForSeconds(0.25f);
            }
            waitAfterOpen = true;
        }

        // Shows the turn credit at the open slot, zeroes turnsAdd so the village handler does not
        // add it again, and gives the effect two seconds.
        if (openSlot != null && turnsAdd > 0)
        {
            Game.GUI.Dangeon.AddTime(openSlot.transform.position, -20.0f, turnsAdd, true);
            turnsAdd = 0;
            yield return new WaitForSeconds(2.0f);
        }

        animationTicks = 0.0f;
        animationLength = 1.0f;

        if (hideSlotsCount > 0)
        {
            while (animationTicks < 1.0f)
            {
                animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

                // alpha runs from 0 to hideSlotsCount, and slot i uses only its own clamped part,
                // alpha - i, so slots fade out one after another. For example, with 4 slots and
                // alpha 1.5, slot 0 has finished, slot 1 is halfway, and slots 2 and 3 have not
                // begun.
                float alpha = Utils.Serp2(0.0f, hideSlotsCount, animationTicks);
                for (int i = 0; i < hideSlotsCount; i++)
                {
                    slots[i].Alpha = Mathf.Pow(Utils.Serp(1.0f - Mathf.Min(1.0f, Mathf.Max(0.0f, alpha - i))), 5.0f);
                }

                alpha = Utils.Serp2(0.0f, showSlotsCount, animationTicks);
                for (int i = 0; i < showSlotsCount; i++)
                {
                    // The shown slots are the last showSlotsCount entries, which are the appended
                    // ones. They fade in one after another in the same staggered way.
                    slots[slots.Count - showSlotsCount + i].Alpha = Mathf.Pow(Utils.SerpInv(Mathf.Min(1.0f, Mathf.Max(0.0f, alpha - i))), 1.0f);
                }

                // Moves the panel from 0 to -slideX over the same second.
                float left = Utils.Serp2(0.0f, -slideX, animationTicks);
                slotsPanel.localPosition = new Vector3(left, slotsPanel.localPosition.y, slotsPanel.localPosition.z);

                yield return null;
            }

            waitAfterOpen = true;
        }

        if (waitAfterOpen)
        {
            yield return new WaitForSeconds(1.0f);
        }

        // Dims the outcome icon over 0.5 seconds: saturation goes from 1 to 0.5, and the gray
        // level goes from 1 toward 0.25 through Utils.SerpInv.
        animationTicks = 0.0f;
        animationLength = 0.5f;
        while (animationTicks < 1.0f)
        {
            animationTicks = Mathf.Min(1.0f, animationTicks + Time.deltaTime / animationLength);

            Utils.SetSaturate(progressImage.material, Utils.Serp2(1.0f, 0.5f, animationTicks));
            float color = Utils.SerpInv(1.0f, 0.25f, animationTicks);
            progressImage.color = new Color(color, color, color, 1.0f);

            yield return null;
        }

        // Rows start 0.25 seconds apart, with no wait after the last one.
        float textAnimationStep = 0.25f;
        for (int i = 0; i < items.Count; i++)
        {
            StartCoroutine(items[i].TextAnimation());
            if (i < items.Count - 1)
            {
                yield return new WaitForSeconds(textAnimationStep);
            }
        }

        // Checks the flags every frame and stops at the first unfinished row; it leaves the loop
        // only when every row has finished.
        while (true)
        {
            bool isTextAnimationFinish = true;
            foreach (StatisticsItem i in items)
            {
                if (!i.IsTextAnimationFinished)
                {
                    isTextAnimationFinish = false;
                    break;
                }
            }

            if (isTextAnimationFinish)
            {
                break;
            }

            yield return null;
        }

        for (int i = 0; i < items.Count; i++)
        {
            StartCoroutine(items[i].ValueAnimation());
            if (i < items.Count - 1)
            {
                yield return new WaitForSeconds(textAnimationStep);
            }
        }

        while (true)
        {
            bool isValueAnimationFinish = true;
            foreach (StatisticsItem i in items)
            {
                if (!i.IsValueAnimationFinished)
                {
                    isValueAnimationFinish = false;
                    break;
                }
            }

            if (isValueAnimationFinish)
            {
                break;
            }

            yield return null;
        }

        // Cups appear one at a time, 0.25 seconds apart, only for rows with IsRecord.
        if (showRecords)
        {
            foreach (StatisticsItem i in items)
            {
                if (i.IsRecord)
                {
                    yield return new WaitForSeconds(textAnimationStep);
                    StartCoroutine(i.RecordAnimation());
                }
            }
        }
    }
    
    /// <summary>
    /// Clears HiddenTurnsAdd. OnVillageClick adds turnsAdd to it and calls EndLevel before Close,
    /// so the value lasts only across that call. Every row then commits its totals, and Type
    /// returns to Unknown.
    /// </summary>
    protected override void OnClosing()
    {
        base.OnClosing();

        Game.Dangeon.Controller.HiddenTurnsAdd = 0;
        foreach (StatisticsItem i in items)
        {
            i.End();
        }

        Type = ProgressType.Unknown;
    }

    #endregion

    #region Events

    /// <summary>
    /// Reports the level's end to the level-based achievements; NoDamage gets EndRoom instead.
    /// </summary>
    private void EndLevelAchivements()
    {
        Game.Model.Achievements.NoKill.EndLevel();
        Game.Model.Achievements.NoDie.EndLevel();
        Game.Model.Achievements.NoDamage.EndRoom();
    }

    /// <summary>
    /// Finishes achievements and moves the dungeon to the next level before closing.
    /// </summary>
    private void OnContinueClick()
    {
        EndLevelAchivements();
        Game.Model.DoQuestActions = true;
        Game.Dangeon.Controller.GoNextLevel();
        Close();
    }

    private void OnVillageClick()
    {
        // Saves first, before any of the model changes below.
        Game.Save(false, "last");

        Game.Model.DoQuestActions = true;
        Game.GUI.Dangeon.HidePaths();
        // Retry resets the hero for exit and entry and reinitializes a dungeon of the same type.
        // It then stops the death ambient and restarts the dungeon music, without showing the
        // village.
        if (retry)
        {
            Game.Model.CurrentHero.ResetOnDangeonExit(true);
            Game.Model.CurrentHero.ResetOnDangeonEnter();
            Game.Dangeon.Controller.Init(Game.Dangeon.Controller.Model.Type, false, true);
            Game.Settings.Sound.Ambient.Death.Stop(true);
            Game.Dangeon.Music.Play();
        }
        else
        {
            switch (Type)
            {
                case ProgressType.Complate:
                    EndLevelAchivements();
                    if (turnsAdd > 0)
                    {
                        Game.Dangeon.Controller.HiddenTurnsAdd += turnsAdd;
                        turnsAdd = 0;
                    }
                    Game.Dangeon.Controller.EndLevel();
                    break;
                case ProgressType.Die:
                    // Each death counts one failure. With ContinueCount 3, failures 1 and 2
                    // restore TurnsAdd and TurnsPassed from their Begin values, while the third
                    // rolls the level back and zeroes both.
                    Game.Dangeon.Model.FailedCount++;
                    if (Game.Dangeon.Model.FailedCount >= Game.Model.CurrentBuilding.Settings.ContinueCount)
                    {
                        Game.Dangeon.Controller.RollBackLevel();
                        Game.Dangeon.Model.TurnsAdd = 0;
                        Game.Dangeon.Model.TurnsPassed = 0;
                    }
                    else
                    {
                        Game.Dangeon.Model.TurnsAdd = Game.Dangeon.Model.BeginTurnsAdd;
                        Game.Dangeon.Model.TurnsPassed = Game.Dangeon.Model.BeginTurnsPassed;
                    }
                    Game.Dangeon.Controller.FailLevel(false);
                    break;
                case ProgressType.Time:
                    // Running out of time always rolls the level back and zeroes the turn
                    // counters.
                    Game.Dangeon.Controller.RollBackLevel();
                    Game.Dangeon.Model.TurnsAdd = 0;
                    Game.Dangeon.Model.TurnsPassed = 0;
                    Game.Dangeon.Controller.FailLevel(true);
                    break;
            }
            // Every non-retry outcome resets the hero for exit and returns to the village.
            Game.Model.CurrentHero.ResetOnDangeonExit(false);
            Game.ShowVillage(true, true);
        }
        Close();
    }

    #endregion

    /// <summary>
    /// Exposes the continue button to other code.
    /// </summary>
    public Button Continue
    {
        get { return continueButton; }
    }

    /// <summary>
    /// Always false; the only way out of the dialog is through the two button handlers, which both
    /// call Close.
    /// </summary>
    public override bool IsEscapeClose
    {
        get
        {
            return false;
        }
    }
}

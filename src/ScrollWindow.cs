/*
 * Shows and closes the window for reading a scroll or bottle item. Show records the item, sets it
 * as the player's pending action, hides its slot and disables the hero and skill buttons. Update
 * then flies the window in, unrolls it, fades it out when needed, and alternates the description
 * and use texts. Close plays a roll-up animation, after which Update fades the window out,
 * deactivates it and enables those buttons again. Timings are measured from ticks, which Show and
 * Close reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollWindow : DynamicBehaviour
{
    #region Properties
    [SerializeField]
    private RectTransform left;
    [SerializeField]
    private RectTransform right;
    [SerializeField]
    private RectTransform center;
    [SerializeField]
    private RectTransform shadow;
    [SerializeField]
    private CanvasGroup leftCanvas;
    [SerializeField]
    private CanvasGroup rightCanvas;
    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private Button dropButton;
    [SerializeField]
    private Image handle;
    [SerializeField]
    private CanvasGroup scrollGroup;
    [SerializeField]
    private CanvasGroup bottleGroup;
    [SerializeField]
    private Image scrollStamp;
    [SerializeField]
    private Image bottleStamp;
    [SerializeField]
    private Text caption;
    [SerializeField]
    private Text text;
    [SerializeField]
    private ScrollWindowContent content;
    private CanvasGroup canvas;
    private Image shadowImage;

    /// <summary>
    /// Full widths of the center strip and shadow at Awake; SetFillAmount scales both from these.
    /// </summary>
    private float baseWidth;
    private float baseShadowWidth;
    private Vector3 beginPos;
    /// <summary>
    /// Start time of the current animation (the show sequence or the close sequence); textTicks is
    /// the start of the text cycle.
    /// </summary>
    private float ticks;
    private float textTicks;
    /// <summary>
    /// isShowing stays true until the unroll ends, isClosing marks the roll-up, and isVisible
    /// chooses whether the window fades in or out.
    /// </summary>
    private bool isShowing;
    private bool isClosing;
    private bool isVisible;
    /// <summary>
    /// Index of the text shown last; -1 makes the next Update assign the text.
    /// </summary>
    private int lastBlink = -1;

    private ItemModel item;
    private HeroDialogSlot slot;
    private ScrollSettings scrollSettings;
    private ScrollAction scrollAction;
    #endregion
    #region Behaviour methods
    protected override void Awake()
    {
        base.Awake();

        baseWidth = center.sizeDelta.x;
        baseShadowWidth = shadow.sizeDelta.x;

        canvas = GetComponent<CanvasGroup>();
        shadowImage = shadow.GetComponent<Image>();
        closeButton.onClick.AddListener(OnClose);
        dropButton.onClick.AddListener(OnDrop);
    }

    protected override void OnReset()
    {
        base.OnReset();

        isShowing = false;
        isClosing = false;
        isVisible = false;
        lastBlink = -1;
    }
    #endregion
    #region Private methods
    private void ApplyColorContent(ScrollSettings.ColorType color)
    {
        ScrollWindowContent.Color content = this.content.GetContent(color);
        if (content != null)
        {
            closeButton.image.sprite = content.CloseButtonSprite;
            dropButton.image.sprite = content.DropButtonSprite;
            // The drop button is resized to the sprite's own size for each colour.
            dropButton.GetComponent<RectTransform>().sizeDelta = content.DropButtonSprite.rect.size;
            handle.sprite = content.HandleSprite;
        }
    }
    #endregion
    #region Public methods
    public void Show(Vector3 pos, HeroDialogSlot slot)
    {
        // The fly-in starts from the given position nudged by -5, 10.
        this.beginPos = pos + new Vector3(-5, 10, 0);
        ticks = textTicks = Time.time;

        rightCanvas.alpha = leftCanvas.alpha = 0;
        SetFillAmount(0);

        canvas.blocksRaycasts = false;
        canvas.alpha = 0;
        isShowing = true;
        isVisible = true;

        this.slot = slot;
        item = slot.ItemModel;
        scrollSettings = item.ItemSettings as ScrollSettings;
        scrollAction = item.ItemSettings.GetComponent<ScrollAction>();

        Game.Dangeon.Player.Controller.SetAction(item, scrollSettings, scrollAction);

        // The item's slot stays hidden while the window shows it and is made visible again by Hide
        // or Close.
        slot.IsVisible = false;
        slot.Update(10);

        if (scrollAction.IsBottle)
        {
            bottleGroup.alpha = 1;
            scrollGroup.alpha = 0;
            bottleStamp.sprite = scrollSettings.Sprite;
            Game.Dangeon.Player.PlayBottleBegin();
        }
        else
        {
            scrollGroup.alpha = 1;
            bottleGroup.alpha = 0;
            scrollStamp.sprite = scrollSettings.Sprite;
            Game.Dangeon.Player.PlayScrollBegin();
        }

        ApplyColorContent(scrollSettings.Color);
        caption.text = scrollAction.GetName(scrollSettings);
        // Hero and skill buttons stay disabled until Update finishes the fade-out.
        Game.GUI.LeftTop.ActiveHero.HeroButton.interactable = false;
        Game.GUI.Dangeon.SkillPanel.SkillButton.interactable = false;
        Update();
    }

    /// <summary>
    /// Only starts the fade-out; Update deactivates the object once alpha reaches 0.
    /// </summary>
    public void Hide()
    {
        slot.IsVisible = true;
        isVisible = false;
    }

    /// <summary>
    /// Runs the item's action and closes without the back animation or ResetAction that OnClose
    /// adds.
    /// </summary>
    public void Activate()
    {
        (item.ItemSettings as ScrollSettings).GetComponent<ScrollAction>().OnActivate(item, false);
        Close();
    }

    /// <summary>
    /// While the open animation is still running the window just fades. Otherwise ticks restarts
    /// and the roll-up sequence begins.
    /// </summary>
    public void Close()
    {
        slot.IsVisible = true;

        if (isShowing)
        {
            Hide();
        }
        else
        {
            ticks = Time.time;
            isClosing = true;
        }
    }

    /// <summary>
    /// Ignored until the open animation has finished.
    /// </summary>
    public void CloseWindow()
    {
        if (!isShowing)
        {
            OnClose();
        }
    }
    #endregion
    #region Events
    private void OnClose()
    {
        Close();
        if(scrollAction.IsBottle)
        {
            Game.Dangeon.Player.PlayBottleBack();
        }
        else
        {
            Game.Dangeon.Player.PlayScrollBack();
        }
        Game.Dangeon.Player.Controller.ResetAction();
    }

    private void OnDrop()
    {
        // Looks for the item's slot in the tools panel first, then in the hero dialog. If neither
        // has it, nothing happens and the window stays open.
        HeroDialogSlot toolSlot = Game.GUI.ToolsPanel.GetSlot(item);
        if (toolSlot == null)
        {
            toolSlot = Game.GUI.HeroDialog.GetSlot(item);
        }

        if (toolSlot != null)
        {
            Game.Dangeon.Player.Controller.ResetAction();
            toolSlot.Drop(true);
            if (scrollAction.IsBottle)
            {
                Game.Dangeon.Player.PlayBottleBack();
            }
            else
            {
                Game.Dangeon.Player.PlayScrollBack();
            }
            Hide();
        }
    }
    #endregion
    #region Interface methods
    /// <summary>
    /// The fill runs from 0 to 1. With baseWidth 200 and fill 0.5 the center is 100 wide, left sits
    /// at x 50 and right at x -50. The shadow's width and alpha follow the same fill.
    /// </summary>
    private void SetFillAmount(float fill)
    {
        shadow.sizeDelta = new Vector2(baseShadowWidth * fill, shadow.sizeDelta.y);
        Utils.SetAlpha(shadowImage, fill);
        center.sizeDelta = new Vector2(baseWidth * fill, center.sizeDelta.y);
        left.localPosition = new Vector3((1 - fill) * baseWidth * 0.5f, left.localPosition.y, left.localPosition.z);
        right.localPosition = new Vector3(-(1 - fill) * baseWidth * 0.5f, right.localPosition.y, right.localPosition.z);
    }

    protected override void Update()
    {
        base.Update();

        float delta = Time.time - ticks;

        if (isVisible)
        {
            // Fades over 0.15 seconds in either direction.
            canvas.alpha = Mathf.Min(1, canvas.alpha + Time.deltaTime / 0.15f);
        }
        else
        {
            canvas.alpha = Mathf.Max(0, canvas.alpha - Time.deltaTime / 0.15f);
            if (canvas.alpha == 0)
            {
                Game.GUI.LeftTop.ActiveHero.HeroButton.interactable = true;
                Game.GUI.Dangeon.SkillPanel.SkillButton.interactable = true;
                gameObject.SetActive(false);
            }
        }

        // The show sequence is 0.5 seconds of flying in from beginPos while turning from 130 to
        // 360 degrees. Then the side parts fade in over 0.15 seconds and the strip unrolls over
        // 0.35 seconds. After that, raycasts are enabled and showing ends, 0.85 seconds in.
        if (isShowing)
        {
            if (delta < 0.5f)
            {
                transform.localPosition = new Vector3(Utils.Serp2(beginPos.x, 0, delta/0.5f), Utils.Serp(beginPos.y, 0, delta/0.5f), 0);
                transform.localEulerAngles = new Vector3(0, 0, Utils.Serp(130, 360, delta / 0.5f));
            }
            else
            {
                transform.localPosition = new Vector3(0, 0, 0);
                transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            if(delta >= 0.5f)
            {
                delta -= 0.5f;

                if (delta < 0.15f)
                {
                    rightCanvas.alpha = leftCanvas.alpha = Utils.Serp(delta / 0.15f);
                }
                else
                {
                    rightCanvas.alpha = leftCanvas.alpha = 1;
                }

                if (delta < 0.35f)
                {
                    SetFillAmount(Utils.Serp(delta / 0.35f));
                }
                else
                {
                    SetFillAmount(1);
                    canvas.blocksRaycasts = true;
                    isShowing = false;
                }
            }
        }

        // After a 0.5 second delay the text alternates every 5 seconds. For example, 8 seconds
        // after Show gives (8-0.5)/5 = 1.5, so i is 1 and the use description shows.
        float textDelta = (Time.time - textTicks - 0.5f) / 5.0f;
        textDelta = textDelta % 2.0f;
        int i = (int)textDelta;
        if (i != lastBlink)
        {
            if (i == 0)
                text.text = scrollAction.GetDescription(scrollSettings);
            else
                text.text = scrollAction.GetUseDescription(scrollSettings);
            lastBlink = i;
        }
        
        // Each text fades in during the first 6 percent of its phase and out during the last 6
        // percent, which is 0.3 seconds each.
        if (textDelta - i < 0.06f)
        {
            Utils.SetAlpha(text, Utils.Serp2(0, 1, (textDelta - i) / 0.06f));
        }
        else if (textDelta - i >= 0.94f)
        {
            Utils.SetAlpha(text, Utils.Serp2(1, 0, (textDelta - i - 0.94f) / 0.06f));
        }
        else
        {
            Utils.SetAlpha(text, 1);
        }


        // delta counts from Close: the strip rolls up over 0.35 seconds, and from 0.15 seconds on
        // the window fades out.
        if (isClosing)
        {
            if (delta < 0.35f)
            {
                SetFillAmount(Utils.Serp2(1 - delta / 0.35f));
            }

            if (delta >= 0.15f)
            {
                isVisible = false;
            }
        }
    }
    #endregion
}

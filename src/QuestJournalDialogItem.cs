/*
 * Animates one quest journal button between a selected and an unselected look. It moves the parent
 * RectTransform from its Awake position plus an inspector offset back to that position, scales it
 * from 0.75 to 1, and fades an inactive overlay. Two tweens drive this: activeValue for selection
 * and xOffset for a horizontal shift. IsActive and XOffset set their targets, and Update reads
 * their current values every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

internal class QuestJournalDialogItem : GameBehaviour
{
    #region Properties
    [SerializeField]
    private Image image;
    [SerializeField]
    private Image not_active;
    private RectTransform rect;
    private Button button;
    private FloatValue activeValue;
    private FloatValue xOffset;
    private ActiveQuestController quest;
    [SerializeField]
    private Vector2 offset = default(Vector2);
    /// <summary>
    /// Anchored position of the parent at Awake. It is where the button sits when fully selected,
    /// and the unselected position is this plus offset.
    /// </summary>
    private Vector3 activePos = default(Vector3);

    /// <summary>
    /// Assigning a quest first copies both tween targets into their start values, so the new quest
    /// appears without animating. The sprite comes from the quest image, then the quest giver's
    /// small image, and otherwise it is cleared and hidden. The value must not be null.
    /// </summary>
    public ActiveQuestController Quest
    {
        get { return quest; }
        set
        {
            quest = value;
            activeValue.BeginValue = activeValue.EndValue;
            xOffset.BeginValue = xOffset.EndValue;
            if (quest.Model.Settings.Image != null)
            {
                image.sprite = quest.Model.Settings.Image;
                Utils.SetAlpha(image, 1);
            }
            else if (quest.Model.Settings.QuestGiver != null && quest.Model.Settings.QuestGiver.SmallImage != null)
            {
                image.sprite = quest.Model.Settings.QuestGiver.SmallImage;
                Utils.SetAlpha(image, 1);
            }
            else
            {
                image.sprite = null;
                Utils.SetAlpha(image, 0);
            }
            Update();
        }
    }

    public bool IsActive
    {
        get { return activeValue.EndValue != 0; }
        set
        {
            if (value)
            {
                activeValue.EndValue = 1;
            }
            else
            {
                activeValue.EndValue = 0;
            }
        }
    }

    public float XOffset
    {
        get { return xOffset.EndValue; }
        set { xOffset.EndValue = value; }
    }
    #endregion
    #region Behaviour methods
    protected override void Awake()
    {
        base.Awake();
        rect = transform.parent.GetComponent<RectTransform>();
        button = GetComponent<Button>();
        activePos = rect.anchoredPosition;
        // Selection tween from 0 to 1 over 0.25 using Utils.Serp. xOffset reuses the same length
        // and easing method, so both move together.
        activeValue = new FloatValue(0, 0.25f, (Func<float, float, float, float>)Utils.Serp);
        xOffset = new FloatValue(0, activeValue.Length, activeValue.Method);
    }

    protected override void Update()
    {
        base.Update();
        float active = activeValue.Value;
        float scale = activeValue.Method(0.75f, 1, active);
        // At active 0 the button sits at activePos+offset and scale 0.75. At active 1 it sits at
        // activePos and scale 1, and xOffset is added to x in both cases.
        rect.anchoredPosition = new Vector2(activeValue.Method(activePos.x + offset.x, activePos.x, active) + xOffset.Value, activeValue.Method(activePos.y + offset.y, activePos.y, active));
        rect.localScale = new Vector3(scale, scale, scale);
        Utils.SetAlpha(not_active, 1 - active);
        // Only unselected buttons take clicks; IsActive reads the target, so this changes as soon
        // as the selection is set.
        button.image.raycastTarget = !IsActive;
    }
    #endregion
    #region Public methods
    public void QuickUpdate()
    {
        activeValue.BeginValue = activeValue.EndValue;
        xOffset.BeginValue = xOffset.EndValue;
    }
    #endregion
}

/*
 * Keeps the rage and arrow indicators in line with the current hero. Each frame it compares
 * RageValue and BowsValue with the last values applied and lights that many child SkillItems when
 * they change. Arrows count from the last child. The skill button starts rage preparation and
 * swaps its sprite with the arrow panel's visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillPanel : GameBehaviour
{
    [SerializeField]
    private Button skillButton;
    [SerializeField]
    private RectTransform items;
    [SerializeField]
    private CanvasGroup bowsPanel;
    [SerializeField]
    private RectTransform bows;
    [SerializeField]
    private Sprite swordImage;
    [SerializeField]
    private Sprite bowImage;

    /// <summary>
    /// Last applied counts; -1 differs from any count, so the next Update refreshes every child.
    /// </summary>
    private int lastRage = -1;
    private int lastBows = -1;

    #region Properties
    public int RageCount
    {
        get { return items.childCount; }
    }

    public int BowsCount
    {
        get { return bows.childCount; }
    }

    /// <summary>
    /// Visible means any alpha above 0. Showing arrows puts the bow sprite on the skill button, and
    /// hiding them puts back the sword sprite.
    /// </summary>
    public bool IsBowsVisible
    {
        get
        {
            return bowsPanel.alpha > 0;
        }
        set
        {
            if (value)
            {
                bowsPanel.alpha = 1;
                skillButton.image.sprite = bowImage;
            }
            else
            {
                bowsPanel.alpha = 0;
                skillButton.image.sprite = swordImage;
            }
        }
    }

    public Button SkillButton
    {
        get { return skillButton; }
    }
    #endregion
    #region Behaviour methods
    protected override void Awake()
    {
        base.Awake();
        skillButton.onClick.AddListener(OnSkillClick);
    }
    #endregion
    #region Public methods
    /// <summary>
    /// Resets the cached counts so the next Update reapplies every indicator.
    /// </summary>
    public void Init()
    {
        lastRage = -1;
        lastBows = -1;
    }
    #endregion
    #region Events
    private void OnSkillClick()
    {
        // Rage preparation starts only when the current room allows the player to move.
        if (Game.Dangeon.CurrentRoom.Controller.CanMovePlayer())
        {
            Game.Dangeon.Player.Controller.DoPrepareRage();
        }
    }
    #endregion
    #region Interface methods
    /// <summary>
    /// Activates the first newValue children, or the last ones when reverce is set, and returns
    /// newValue for the caller to store. With 5 children, newValue 2 and reverce set, children 4
    /// and 3 turn on and 0 to 2 turn off.
    /// </summary>
    private int UpdateItems(int oldValue, int newValue, RectTransform items, bool reverce)
    {
        if (oldValue != newValue)
        {
            int count = items.childCount;
            for (int i = 0; i < count; i++)
            {
                if (reverce)
                {
                    items.GetChild(count - i - 1).GetComponent<SkillItem>().IsActive = i < newValue;
                }
                else
                {
                    items.GetChild(i).GetComponent<SkillItem>().IsActive = i < newValue;
                }
            }
            oldValue = newValue;
        }
        return oldValue;
    }
        
    protected override void Update()
    {
        base.Update();
        lastRage = UpdateItems(lastRage, Game.Model.CurrentHero.RageValue, items, false);
        lastBows = UpdateItems(lastBows, Game.Model.CurrentHero.BowsValue, bows, true);
    }
    #endregion
}

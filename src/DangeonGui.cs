/*
 * Drives the in-dungeon heads-up display. Each frame it shows the difficulty and remaining turns
 * and keeps the row of key icons matched to the hero's key count. It owns eight CoinsPath
 * instances: four carry gold to the active hero's avatar, and four carry turns to the timer and
 * keys to their slots. Each reward goes to the path for the screen quadrant it starts in. It also
 * manages one scroll window at a time and exposes panels used by other code.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class DangeonGui : GameBehaviour
{

    [SerializeField]
    private GameObject rightTopPanel;
    [SerializeField]
    private Image dangeonIcon;
    [SerializeField]
    private Image forestIcon;
    [SerializeField]
    private HilightGUI rageButtonHilight;
    [SerializeField]
    private HilightGUI ragePanelHilight;
    [SerializeField]
    private Text timerText;
    [SerializeField]
    private Text dangeonLevelText;
    [SerializeField]
    private Text dangeonComplexityText;
    [SerializeField]
    private SkillPanel skillPanel;
    [SerializeField]
    private ProgressDialog progressDialog;

    [SerializeField]
    private RectTransform keys;
    [SerializeField]
    private KeyGuiItem keyTemplate;

    [SerializeField]
    private GameObject scrollWindow;
    [SerializeField]
    private ScrollWindow scrollWindowTemplate;

    [SerializeField]
    private CoinsPath coinsPathLeftTop;
    [SerializeField]
    private CoinsPath coinsPathRightTop;
    [SerializeField]
    private CoinsPath coinsPathLeftBottom;
    [SerializeField]
    private CoinsPath coinsPathRightBottom;

    [SerializeField]
    private CoinsPath timePathLeftTop;
    [SerializeField]
    private CoinsPath timePathRightTop;
    [SerializeField]
    private CoinsPath timePathLeftBottom;
    [SerializeField]
    private CoinsPath timePathRightBottom;

    [SerializeField]
    private Image black;

    /// <summary>
    /// The single scroll window currently shown. ShowScrollWindow replaces it, and only
    /// HideScrollWindow clears it.
    /// </summary>
    private ScrollWindow currentScroll;

    protected override void Update()
    {
        base.Update();

        dangeonComplexityText.text = "(" + Game.Dangeon.Model.Complexity + ")";

        // The shown count includes hidden extra turns and never drops below 0. A count of 50 or
        // fewer is drawn in red.
        int timer = Mathf.Max(0, Game.Model.CurrentHero.TurnsLeft + Game.Dangeon.Controller.HiddenTurnsAdd);
        timerText.text = timer.ToString();

        if (timer < 51)
        {
            timerText.color = Color.red;
        }
        else
        {
            timerText.color = Utils.ParseColor ("FCFFC5FF");
        }

        UpdateKeys();
    }

    /// <summary>
    /// Adds key icons until the row matches the hero's key count, or destroys icons from the front
    /// when there are too many. Nothing changes when the counts already agree.
    /// </summary>
    private void UpdateKeys()
    {
        if (keys.childCount != Game.Model.CurrentHero.Keys.Count)
        {
            while (keys.childCount < Game.Model.CurrentHero.Keys.Count)
            {
                AddKey(false);
            }

            for (int i = 0; i < keys.childCount - Game.Model.CurrentHero.Keys.Count; ++i)
            {
                Destroy(keys.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// With addNew, the row is synced first and then one extra icon is appended, fully transparent,
    /// so a key flight can fade it in.
    /// </summary>
    private KeyGuiItem AddKey(bool addNew)
    {
        if (addNew)
        {
            UpdateKeys();
        }
        KeyGuiItem key = Instantiate(keyTemplate);
        key.transform.SetParent(keys, false);

        if (addNew)
        {
            key.Alpha = 0;
        }

        return key;
    }

    /// <summary>
    /// Bow buttons appear only when the hero uses the Archer settings. Each location icon shows
    /// only for its own dungeon type, and the top-right panel appears only while turns are active.
    /// </summary>
    public void Refresh()
    {
        skillPanel.IsBowsVisible = Game.Model.CurrentHero.HeroSettings == Game.Settings.Archer;

        dangeonIcon.gameObject.SetActive(Game.Dangeon.Model.Type == DangeonType.Dangeon);
        forestIcon.gameObject.SetActive(Game.Dangeon.Model.Type == DangeonType.Forest);

        rightTopPanel.SetActive(Game.Dangeon.Controller.IsTurnsActive);
        dangeonLevelText.text = DangeonController.GetLevelString(Game.Dangeon.Model.Level);
    }

    /// <summary>
    /// Does nothing while the room forbids moving the player. Any existing window is hidden first.
    /// The new window is placed at the slot's position, shifted by the container's local offset.
    /// </summary>
    public void ShowScrollWindow(HeroDialogSlot slot)
    {
        if (!Game.Dangeon.CurrentRoom.Controller.CanMovePlayer())
        {
            return;
        }
        if (currentScroll != null)
        {
            currentScroll.Hide();
        }

        ScrollWindow scroll = DynamicBehaviour.GetInstance<ScrollWindow>(scrollWindowTemplate);
        scroll.transform.SetParent(scrollWindow.transform, false);
        scroll.Show(slot.transform.position - scrollWindow.transform.localPosition, slot);
        currentScroll = scroll;
    }

    /// <summary>
    /// Closes and forgets the window. CloseSrollWindow below calls CloseWindow but keeps the
    /// reference.
    /// </summary>
    public void HideScrollWindow()
    {
        if (currentScroll != null)
        {
            currentScroll.Close();
            currentScroll = null;
        }
    }

    public void CloseSrollWindow()
    {
        if (currentScroll != null)
        {
            currentScroll.CloseWindow();
        }
    }

    public void ActivateScrollWindow()
    {
        if (currentScroll != null)
        {
            currentScroll.Activate();
        }
    }

    /// <summary>
    /// Every flight fades out, and coin groups credit their pending gold or turns immediately.
    /// </summary>
    public void HidePaths()
    {
        coinsPathLeftTop.Hide();
        coinsPathLeftBottom.Hide();
        coinsPathRightTop.Hide();
        coinsPathRightBottom.Hide();

        timePathLeftTop.Hide();
        timePathLeftBottom.Hide();
        timePathRightTop.Hide();
        timePathRightBottom.Hide();
    }

    /// <summary>
    /// The start is compared to 0 on each axis: x &lt; 0 picks a left path and y &gt; 0 picks a top
    /// path, while 0 counts as right or bottom. Example: (-3, 2) goes to the left-top path.
    /// </summary>
    public void AddGold(Vector3 begin, float z, int count, bool hidden)
    {
        if (begin.x < 0)
        {
            if (begin.y > 0)
            {
                coinsPathLeftTop.AddCoins(begin, Game.GUI.LeftTop.ActiveHero.AvatarPanel, z, count, Currency.Gold, hidden);
            }
            else
            {
                coinsPathLeftBottom.AddCoins(begin, Game.GUI.LeftTop.ActiveHero.AvatarPanel, z, count, Currency.Gold, hidden);
            }
        }
        else
        {
            if (begin.y > 0)
            {
                coinsPathRightTop.AddCoins(begin, Game.GUI.LeftTop.ActiveHero.AvatarPanel, z, count, Currency.Gold, hidden);
            }
            else
            {
                coinsPathRightBottom.AddCoins(begin, Game.GUI.LeftTop.ActiveHero.AvatarPanel, z, count, Currency.Gold, hidden);
            }
        }
    }

    /// <summary>
    /// Uses the same quadrant choice, aimed at the timer text. The currency argument does not
    /// decide what is credited; each path's serialized type does, and hidden routes turns to the
    /// hidden counter.
    /// </summary>
    public void AddTime(Vector3 begin, float z, int count, bool hidden)
    {
        if (begin.x < 0)
        {
            if (begin.y > 0)
            {
                timePathLeftTop.AddCoins(begin, timerText.transform, z, count, Currency.Gold, hidden);
            }
            else
            {
                timePathLeftBottom.AddCoins(begin, timerText.transform, z, count, Currency.Gold, hidden);
            }
        }
        else
        {
            if (begin.y > 0)
            {
                timePathRightTop.AddCoins(begin, timerText.transform, z, count, Currency.Gold, hidden);
            }
            else
            {
                timePathRightBottom.AddCoins(begin, timerText.transform, z, count, Currency.Gold, hidden);
            }
        }
    }

    /// <summary>
    /// True while any flight is still running on the four time paths, including key flights.
    /// </summary>
    public bool HasTimePaths()
    {
        return timePathLeftTop.HasPaths() || timePathLeftBottom.HasPaths() || timePathRightTop.HasPaths() || timePathRightBottom.HasPaths();
    }

    /// <summary>
    /// The start is the player's position relative to the camera. The new icon is created first and
    /// the canvas layout is forced, so the icon already sits in its final slot when PathKey records
    /// it as the target.
    /// </summary>
    public void AddKey()
    {
        Vector3 begin = Game.Dangeon.Player.transform.position - Game.MainCamera.transform.position;
        KeyGuiItem key = AddKey(true);
        Canvas.ForceUpdateCanvases();

        if (begin.x < 0)
        {
            if (begin.y > 0)
            {
                timePathLeftTop.AddKey(begin, key);
            }
            else
            {
                timePathLeftBottom.AddKey(begin, key);
            }
        }
        else
        {
            if (begin.y > 0)
            {
                timePathRightTop.AddKey(begin, key);
            }
            else
            {
                timePathRightBottom.AddKey(begin, key);
            }
        }
    }

    public HilightGUI RageButtonHilight
    {
        get
        {
            return rageButtonHilight;
        }
    }

    public HilightGUI RagePanelHilight
    {
        get
        {
            return ragePanelHilight;
        }
    }

    public ProgressDialog ProgressDialog
    {
        get
        {
            return progressDialog;
        }
    }

    public SkillPanel SkillPanel
    {
        get
        {
            return skillPanel;
        }
    }

    public Image Black
    {
        get
        {
            return black;
        }
    }

    public Text TimerText
    {
        get
        {
            return timerText;
        }
    }

}

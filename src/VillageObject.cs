/*
 * Views one clickable village object, either a building or a hero. Init binds the object to its
 * saved model and wraps the model's characters in controllers. It then builds the object's
 * controller and caches the starting transforms of the balloon, the sprite and the lock icon.
 * UpdateView chooses the shop or workshop icon the balloon may show. Update runs every frame: it
 * fades the lock icon and effect, picks the balloon image with quest icons first, eases hover
 * scaling from the IsMouseOver flag set by the village controller, and bobs the balloon. Every
 * animation scales from the cached starting values.
 */
using UnityEngine;
using System.Collections.Generic;

public class VillageObject : BaseView
{
    [SerializeField]
    private BuildingSettings building;

    [SerializeField]
    private VillageObjectType type;

    [SerializeField]
    private HeroInfo heroInfo;

    [SerializeField]
	private SpriteRenderer balloon;
	/// <summary>
	/// Starting local position and scale of the balloon's parent, captured in Init and used as the
	/// base for the bobbing animation.
	/// </summary>
	private Vector3 balloonPosition = new Vector3(0, 0, 0);
    private Vector3 balloonScale = new Vector3(1, 1, 1);
    private BoxCollider2D balloonCollider;
    private BoxCollider2D balloonSpriteCollider;
    /// <summary>
    /// Parent of the balloon sprite; the whole balloon group is moved and scaled through it.
    /// </summary>
    private Transform balloonTransform;

    [SerializeField]
    private SpriteRenderer balloonSprite;

    [SerializeField]
    private TextMesh balloonText;

    [SerializeField]
    private SpriteRenderer sprite;
    /// <summary>
    /// Collider of the main sprite; when present, hover scales only the sprite around its collider
    /// centre instead of scaling the whole object.
    /// </summary>
    private BoxCollider2D spriteCollider;

    [SerializeField]
    private TextMesh text;

    [SerializeField]
    private ParticleSystem teleportEffect;

    [SerializeField]
    private ParticleSystem lockEffect;

    [SerializeField]
    private SpriteRenderer lockSprite;
    /// <summary>
    /// Lock icon opacity from 0 to 1, eased toward the locked or unlocked state over about 0.35
    /// seconds.
    /// </summary>
    private float lockSpriteAlpha;

    [SerializeField]
    private TextMesh timerText;

    [SerializeField]
    private Sound clickSound;

    /// <summary>
    /// Hero view scale and lock icon position as they were at Init, so the icon can follow the hero
    /// when the hero is rescaled.
    /// </summary>
    private Vector2 heroScaleBegin;
    private Vector2 lockSpritePositionBegin;

	/// <summary>
	/// Set every frame by the village controller; Update eases the hover animation from it.
	/// </summary>
	[System.NonSerialized]
    public bool IsMouseOver;
    /// <summary>
    /// Hover progress from 0 to 1, eased over about 0.3 seconds.
    /// </summary>
    private float mouseOverTicks;

	private List<CharacterController> characters = new List<CharacterController>();
    /// <summary>
    /// Reset on each enable so that the first Update snaps the lock visuals to the current state
    /// instead of animating them.
    /// </summary>
    private bool isFirstUpdate = true;
    private Vector3 spritePosition;
    private Vector3 spriteScale;
    /// <summary>
    /// Shop or workshop icon chosen by UpdateView; it appears in the balloon only while the
    /// building is unlocked and no quest icon overrides it.
    /// </summary>
    private Sprite villageSprite;

    public VillageObjectController Controller
    {
        get { return base.Controller as VillageObjectController; }
        set { base.Controller = value; }
    }

    public VillageObjectModel Model
    {
        get { return base.Model as VillageObjectModel; }
        set { base.Model = value; }
    }

    protected override void Awake()
    {
        // Timer and balloon texts start hidden.
        base.Awake();

        if (timerText != null)
		{
			timerText.gameObject.SetActive(false);
		}
        if (balloonText != null)
        {
            balloonText.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        isFirstUpdate = true;
    }

    public void Init()
    {
        // Refresh has to come before the controller is built, because the controller reads the
        // model's characters to pick a shop or workshop character.
        Refresh();
        Controller = new VillageObjectController(this);
        if (balloon != null)
        {
            // Collider and transform caches are filled only when a balloon is assigned; Update
            // uses them whenever a balloon image is shown.
            balloonCollider = balloon.GetComponent<BoxCollider2D>();
            balloonSpriteCollider = balloonSprite.GetComponent<BoxCollider2D>();
            spriteCollider = sprite.GetComponent<BoxCollider2D>();
            balloonTransform = balloon.transform.parent;
            balloonPosition = balloonTransform.localPosition;
            balloonScale = balloonTransform.localScale;
            if (sprite != null)
            {
                spritePosition = sprite.transform.localPosition;
                spriteScale = sprite.transform.localScale;
            }
        }
        // Hero objects record the hero's starting scale and the lock icon position so the icon can
        // stay aligned later.
        if (heroInfo != null)
        {
            heroScaleBegin = heroInfo.HeroView.transform.localScale;
            lockSpritePositionBegin = lockSprite.transform.localPosition;
        }
    }

    public void Refresh()
    {
        // Binds to the saved model whose settings match this object's building.
        foreach (var b in Game.Model.Village.Buildings)
        {
            if (b.Settings == building)
            {
                Model = b;
                break;
            }
        }
        // With no saved match, a new model is made, which starts locked except for a forest
        // dungeon; it is not stored here, because Village.Init appends it to the village model.
        if (Model == null)
        {
            Model = new VillageObjectModel(building);
            if (building != null && building.DangeonType == DangeonType.Forest && building.IsDangeon)
            {
                Model.IsLock = false;
            }
        }
        foreach (var character in Model.Characters)
        {
            // Wraps each model character in a controller held in Characters.
            Characters.Add(new CharacterController(character));
        }
    }

    public void UpdateView()
    {
        if (teleportEffect != null)
        {
            // The teleport effect plays only for dungeon objects whose teleport is open; otherwise
            // it stops and its particles are cleared.
            if (Model != null && Model.Settings != null && Model.Settings.IsDangeon && Model.Dangeon.IsTeleportOpen)
            {
                teleportEffect.Play(true);
            }
            else
            {
                teleportEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            }
        }

        villageSprite = null;
        if (Controller.ShopCharacter != null)
        {
            // The building named "Shop" gets the sell-and-upgrade check below; any other shop
            // takes the free-slot check.
            if (Model.Settings.name == "Shop")
            {
                foreach (var item in Game.Model.CurrentHero.BagItems)
                {
                    if (item != null)
                    {
                        // Any bag item that sells for more than zero is enough to show the icon.
                        if (item.SellPrice.Value > 0)
                        {
                            villageSprite = Controller.ShopCharacter.Settings.VillageImage;
                            break;
                        }
                    }
                }
                foreach (var item in Controller.ShopCharacter.ShopItems)
                {
                    if (item != null && Game.Model.CurrentHero.CheckPrice(item.BuyPrice) && item.RaritySettings != null)
                    {
                        // Rarity index of the hero's own copy of this item, or -1 if the hero has
                        // none; when several copies match, the last one counts.
                        int rarity = -1;
                        foreach (var heroItem in Game.Model.CurrentHero.HeroItems)
                        {
                            if (heroItem != null && heroItem.ItemSettings == item.ItemSettings && heroItem.RaritySettings != null)
                            {
                                rarity = heroItem.RaritySettings.Index;
                            }
                        }
                        // Shows the icon when the offered item is at least as rare as the hero's
                        // copy and a hero slot can take it. Example: the hero holds rarity 1, so
                        // an offer of rarity 1 or 2 shows the icon and an offer of rarity 0 does
                        // not.
                        if (item.RaritySettings.Index >= rarity && Game.GUI.HeroDialog.GetHeroSlot(item.ItemSettings) != null)
                        {
                            villageSprite = Controller.ShopCharacter.Settings.VillageImage;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Counts empty bag and tool slots; with none free, nothing can be bought and no
                // icon is shown.
                int countFree = 0;
                foreach (var item in Game.Model.CurrentHero.BagItems)
                {
                    if (item == null)
                    {
                        countFree += 1;
                    }
                }
                foreach (var item in Game.Model.CurrentHero.ToolItems)
                {
                    if (item == null)
                    {
                        countFree += 1;
                    }
                }
                if (countFree > 0)
                {
                    foreach (var item in Controller.ShopCharacter.ShopItems)
                    {
                        if (item != null && Game.Model.CurrentHero.CheckPrice(item.BuyPrice))
                        {
                            // Scrolls qualify without a hero slot; other items need a slot that
                            // can take them.
                            if (item.ItemSettings is ScrollSettings || Game.GUI.HeroDialog.GetHeroSlot(item.ItemSettings) != null)
                            {
                                villageSprite = Controller.ShopCharacter.Settings.VillageImage;
                                break;
                            }
                        }
                    }
                }
            }
        }
        else if (Controller.WorkshopCharacter != null)
        {
            // The workshop icon appears when any hero item needs repair.
            foreach (var item in Game.Model.CurrentHero.HeroItems)
            {
                if (item != null && item.NeedRepair)
                {
                    villageSprite = Controller.WorkshopCharacter.Settings.VillageImage;
                    break;
                }
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        // Buildings use their model's lock flag. Hero objects use the hero model's flag and count
        // as unlocked when there is no hero model; && binds tighter than ||.
        var isLock = (Model.IsLock && heroInfo == null) || heroInfo != null && heroInfo.HeroModel != null && heroInfo.HeroModel.IsLock; 
        if (isFirstUpdate)
        {
            // First frame after enable: jump straight to the final lock visuals so an object that
            // is already locked or unlocked doesn't fade.
            if (isLock)
            {
                lockSpriteAlpha = 1;
                if (lockEffect != null)
                {
                    lockEffect.Play(true);
                }
                if (heroInfo != null && heroInfo.Unit != null)
                {
                    heroInfo.Unit.LockEffect = 1;
                }
            }
            else
            {
                lockSpriteAlpha = 0;
                if (lockEffect != null)
                {
                    lockEffect.Stop(true);
                }
                if (heroInfo != null && heroInfo.Unit != null)
                {
                    heroInfo.Unit.LockEffect = 0;
                }
            }
            isFirstUpdate = false;
        }
        if (isLock)
        {
            // Eases toward fully locked over 0.35 s; at 60 frames per second each frame adds about
            // 0.048.
            lockSpriteAlpha = System.Math.Min(1, lockSpriteAlpha + Time.deltaTime / 0.35f);
            if (lockEffect != null && !lockEffect.isPlaying)
            {
                lockEffect.Play(true);
            }
            if (heroInfo != null && heroInfo.Unit != null)
            {
                heroInfo.Unit.LockEffect = Mathf.Min(1, heroInfo.Unit.LockEffect + Time.deltaTime / 0.35f);
            }
        }
        else
        {
            // The unlock sound plays on the one frame the fade starts from fully locked, since the
            // alpha falls below 1 right after. The first-frame snap sets 0, so objects already
            // unlocked when enabled stay silent.
            if (lockSpriteAlpha == 1)
            {
                Game.Settings.Sound.GUI.UnlockIcon.Play();
            }
            lockSpriteAlpha = System.Math.Max(0, lockSpriteAlpha - Time.deltaTime / 0.35f);
            if (lockEffect != null && lockEffect.isPlaying)
            {
                lockEffect.Stop();
            }
            if (heroInfo != null && heroInfo.Unit != null)
            {
                heroInfo.Unit.LockEffect = Mathf.Max(0, heroInfo.Unit.LockEffect - Time.deltaTime / 0.35f);
            }
        }
        if (lockSprite != null)
        {
            if (heroInfo != null)
            {
                // A hero's lock icon is also multiplied by the hero view's own alpha.
                lockSprite.SetAlpha(lockSpriteAlpha * heroInfo.HeroView.Alpha);
            }
            else
            {
                lockSprite.SetAlpha(lockSpriteAlpha);
            }
            if (heroInfo != null)
            {
                // Keeps the icon at the same relative spot as the hero scales: each axis of the
                // starting offset is multiplied by current over starting scale. For example,
                // offset (0.5, 1) with scale going from 1 to 1.2 gives (0.6, 1.2).
                lockSprite.transform.localPosition = new Vector3(lockSpritePositionBegin.x * heroInfo.HeroView.transform.localScale.x / heroScaleBegin.x,
                                                               lockSpritePositionBegin.y * heroInfo.HeroView.transform.localScale.y / heroScaleBegin.y,
                                                               lockSprite.transform.localPosition.z);
            }
        }

        // A character with an active quest goal takes the balloon first; failing that, a character
        // that can start a quest.
        CharacterSettings sett = null;
        foreach (var c in Characters)
        {
            if (c.QuestGoal != null)
            {
                sett = c.Model.Settings;
                break;
            }
        }
        if (sett == null)
        {
            foreach (var c in Characters)
            {
                if (c.StartQuest != null)
                {
                    sett = c.Model.Settings;
                    break;
                }
            }
        }

        Sprite spr = null;
        // The shop or workshop icon shows only while the building model is unlocked, but a quest
        // character's small image overrides it even on a locked building.
        if (!Model.IsLock)
        {
            spr = villageSprite;
        }
        if (sett != null)
        {
            spr = sett.SmallImage;
        }
        // Showing a balloon makes it opaque and enables the balloon collider; hiding it zeroes
        // alpha and disables both colliders, so an empty balloon cannot be hit.
        if (spr != null)
        {
            balloonSprite.color = balloon.color = new Color(balloon.color.r, balloon.color.g, balloon.color.b, 1f);
            balloonSprite.sprite = spr;
            balloonCollider.enabled = true;
            balloonSpriteCollider.enabled = false;
        }
        else if (balloonSprite != null)
        {
            balloonSprite.color = balloon.color = new Color(balloon.color.r, balloon.color.g, balloon.color.b, 0f);
            balloonCollider.enabled = false;
            balloonSpriteCollider.enabled = false;
        }

        if (IsMouseOver)
        {
            // Hover progress eases over 0.3 s and stays clamped to the range 0 to 1.
            mouseOverTicks = System.Math.Min(mouseOverTicks + Time.deltaTime / 0.3f, 1);
        }
        else
        {
            mouseOverTicks = System.Math.Max(mouseOverTicks - Time.deltaTime / 0.3f, 0);
        }

        if (text != null)
        {
            // Label alpha follows the hover progress shaped through Utils.Serp2.
            text.color = new Color(text.color.r, text.color.g, text.color.b, Utils.Serp2(mouseOverTicks));
        }

        if (spriteCollider != null)
        {
            // Grows the sprite by up to 2.5% around a point built from its collider bounds'
            // centre. The sprite's offset from that point is scaled and added back, so the growth
            // is centred on that point rather than on the pivot.
            var scale = Utils.Serp(1, 1.025f, Utils.Serp2(mouseOverTicks));
            var norm = spritePosition;
            var center = new Vector3(spriteCollider.bounds.center.x * 2, spriteCollider.bounds.center.y * 2);
            var dif = norm - center;
            var res = dif * scale + center;
            sprite.transform.localScale = new Vector3(scale * spriteScale.x, scale * spriteScale.y, spriteScale.z);
            sprite.transform.localPosition = res;
        }
        else
        {
            // Without a sprite collider the whole object scales, by up to 4%.
            var scale = Utils.Serp(1, 1.04f, Utils.Serp2(mouseOverTicks));
            transform.localScale = new Vector3(scale, scale, scale);
        }

        if (balloonTransform != null)
        {
            // The balloon bobs on a sine of time, moving up to 5 times its starting y scale, and
            // pulses its size by ±1% at four times that rate.
            balloonTransform.localPosition = new Vector3(balloonPosition.x, balloonPosition.y + Mathf.Sin(Time.time) * balloonScale.y * 5, balloonPosition.z);
            float scale = Mathf.Sin(Time.time * 4) * 0.01f + 1;
            balloonTransform.localScale = balloonScale * scale;
        }
    }

    public void OnOpen()
    {
		// Clears the balloon icon once the building is opened; the next UpdateView computes it
		// again.
		villageSprite = null;
    }

    public Collider2D BalloonColider
    {
        get { return balloonCollider; }
    }

    public Collider2D Collider
    {
        get { return spriteCollider; }
    }

    public VillageObjectType Type
    {
        get { return type; }
    }

    public HeroInfo HeroInfo
    {
        get { return heroInfo; }
    }

    public List<CharacterController> Characters
    {
        get { return characters; }
    }

    /// <summary>
    /// Building objects handle quests, shops and dungeons on click; Hero objects pass the click on
    /// to their HeroInfo.
    /// </summary>
    public enum VillageObjectType
    {
        Building,
        Hero
    }

    public Sound ClickSound
    {
        get { return clickSound; }
    }
}

/*
 * Breakable dungeon barrel, drawn by the Barrel component with its state held in BarrelModel.
 * Awake creates the controller and registers the mesh for shadows, which OnDestroy undoes. Start
 * places the visual at the model's random offset and angle. Update fades the mesh by existence,
 * sorts it by position and applies the wobble started by PlayHit.
 */
using System;
using UnityEngine;

public class Barrel : DangeonObject
{
    [SerializeField]
    private Transform objectTransfrom;

    [SerializeField]
    private ParticleSystem hitEffect;
    [SerializeField]
    private ParticleSystem breakEffect;

    private MeshRenderer mesh;

    public new BarrelModel Model
    {
        get { return base.Model as BarrelModel; }
        set { base.Model = value; }
    }

    public new BarrelController Controller
    {
        get { return base.Controller as BarrelController; }
        set { base.Controller = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        Controller = new BarrelController(this);

        mesh = GetComponentInChildren<MeshRenderer>();
        Game.AddShadow(mesh);

        hitAnimationValue = new FloatValue(0, 1, Utils.Lerp);
    }

    protected override void Start()
    {
        base.Start();

        Transform transform = objectTransfrom;
        // Without an assigned object transform, the mesh's own transform is positioned.
        if (transform == null)
            transform = this.mesh.transform;

        transform.localPosition = new Vector3(Model.OffsetX, Model.OffsetY, 0);
        transform.localEulerAngles = new Vector3(0, Model.Angle, 0);

        // A step of 100 rather than a frame delta sets the starting alpha in one large step.
        UpdateColor(100f);
    }

    public void SetTexture(Texture sprite)
    {
        this.mesh.material.mainTexture = sprite;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Game.RemoveShadow(mesh);
    }

    protected override void Update()
    {
        base.Update();

        UpdateColor(Time.deltaTime);

        mesh.sortingOrder = Room.GetSortingOrder(transform.position);

        float value = hitAnimationValue.Value;

        // Resetting at value 0 makes each new hit start the sine at zero, without a jump.
        if (value > 0)
            hitAnimationTime += Time.deltaTime;
        else
            hitAnimationTime = 0f;

        // The wobble is Sin(t * 20) * value degrees around Y; with value 2 it peaks at 2 degrees
        // near t = 0.0785 s.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.Sin(hitAnimationTime * 20) * value, transform.localEulerAngles.z);
    }

    private void UpdateColor(float deltaTime)
    {
        // IsExists sets the step's sign, fading in while the barrel exists and out once it is
        // broken. At alpha 0 the mesh object is deactivated.
        Utils.FlowAlpha(mesh, 0.5f, Model.IsExists ? deltaTime : -deltaTime);
        if (mesh.material.color.a == 0)
            mesh.gameObject.SetActive(false);
    }

    float hitAnimationTime;
    FloatValue hitAnimationValue;

    public void PlayHit(bool withParticles)
    {
        hitAnimationValue.BeginValue = 2;
        hitAnimationValue.EndValue = 0;

        if (hitEffect != null && withParticles)
        {
            hitEffect.Play(true);
        }
    }

    public void PlayBreak()
    {
        if (breakEffect != null)
        {
            breakEffect.Play(true);
        }
        Game.Settings.Sound.GamePlay.WoodObjectDestroyed.Play();
    }
}

[Serializable]
public class BarrelModel : DangeonObjectModel
{
    bool isExists;
    BarrelType type;

    float angle;
    float offsetX;
    float offsetY;

    int health;

    SettingsValue<UnitSettings> unit;
    int unitHealth;

    /// <summary>
    /// Health starts at the dungeon's Complexity. For a non-empty type, a first Next(100) below 50
    /// picks Index 1 or 2 by a second draw and doubles health, so Complexity 3 gives 3 or 6.
    /// </summary>
    public BarrelModel(BarrelType type)
    {
        isExists = true;

        this.type = type;
        this.angle = Utils.Random.NextSingle(-90, 0);
        this.offsetX = Utils.Random.NextSingle(-10, 10);
        this.offsetY = Utils.Random.NextSingle(-10, 10);

        this.health = Game.Dangeon.Model.Complexity;
        this.Index = 0;

        if (type != BarrelType.Empty && Utils.Random.Next(100) < 50)
        {
            if (Utils.Random.Next(100) < 50)
                this.Index = 1;
            else
                this.Index = 2;

            this.health *= 2;
        }
    }

    /// <summary>
    /// Always an enemy barrel. Unit and UnitHealth are set only here, so Unit must only be read on
    /// barrels built by this constructor.
    /// </summary>
    public BarrelModel(UnitSettings unit, int health)
        : this(BarrelType.Enemy)
    {
        this.unit = new SettingsValue<UnitSettings>(unit);
        this.unitHealth = health;
    }

    public bool IsExists { get { return isExists; } set { isExists = value; } }

    public BarrelType Type { get { return type; } }

    public float Angle { get { return angle; } }

    public float OffsetX { get { return offsetX; } }
    public float OffsetY { get { return offsetY; } }

    public int Health { get { return health; } set { health = value; } }

    public int UnitHealth { get { return unitHealth; } }
    public UnitSettings Unit { get { return unit.Value; } }

    /// <summary>
    /// Stops being an obstacle as soon as IsExists is cleared.
    /// </summary>
    public override bool IsObstacle
    {
        get
        {
            return isExists;
        }
    }
}

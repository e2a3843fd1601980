/*
 * Shows an item model as a mesh or sprite in one of three contexts chosen by Type: the dungeon, a
 * hero dialog or an item dialog. Each frame, Update first positions the mesh (a bobbing offset in
 * the dungeon, a GUI transform applied once in dialogs) and then UpdateColor fades it, hides or
 * shows it, and creates its particle effect the first time it is visible. CreateItemEffect copies
 * an effect template and rescales every particle module to fit the item. LateUpdate then clips the
 * mesh and particle materials to the optional Mask.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item : DangeonObject
{
	public ItemViewType Type { get; set; }

	private SpriteRenderer sprite;
	private MeshRenderer mesh;
	private SpriteRenderer shadow;

	/// <summary>
	/// When false, no particle effect is created; this must be set before the first visible
	/// UpdateColor call, because the effect is created only once.
	/// </summary>
	public bool UseEffect = true;

	public SpriteRenderer Mask { get; set; }
	public MeshRenderer Mesh { get { return mesh; } }

    public ItemModel Model
    {
        // The as-cast yields null when the base model is not an ItemModel, and UpdateColor and
        // UpdatePosition treat a null model as nothing to show.
        get { return base.Model as ItemModel; }
        set { base.Model = value; }
    }
    public ItemController Controller
    {
        get { return base.Controller as ItemController; }
        set { base.Controller = value; }
    }

	protected override void Awake ()
	{
		base.Awake ();
		if (mesh == null) {
			mesh = GetComponentInChildren<MeshRenderer> ();
			// A sprite is looked up only when no child MeshRenderer exists, so an item renders
			// through one or the other.
			if (mesh == null && sprite == null) {
				sprite = GetComponentInChildren <SpriteRenderer> ();
			}
		}
	}
	
	protected override void Start ()
	{
		base.Start ();
        if (this.Type == ItemViewType.Dangeon)
        {
            if (mesh != null)
            {
                Game.AddShadow(mesh);
            }
        }
        else if (this.Type == ItemViewType.ItemDialog)
        {
            // Both dialog types go on layer 5; only dungeon items register a shadow, which
            // OnDestroy removes again.
            Utils.SetLayer(this, 5, true);
        }
        else
        {
            Utils.SetLayer(this, 5, true);
        }
		
		UpdatePosition ();
		// A delta of 100 moves alpha by 200, so the clamp sets it straight to 1 or 0 with no fade
		// on the first frame.
		UpdateColor (100);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		if (mesh != null) {
			Game.RemoveShadow (mesh);
		}
	}

	private Color color = new Color (1, 1, 1, 1);
	private float alpha;
	/// <summary>
	/// Added to time in the bob phase, so items placed at the same moment do not bob in step.
	/// </summary>
	private float rand = Utils.Random.NextSingle ();
	private bool isApplied = false;
	private PSMeshRendererUpdater effect;
	private List<Renderer> particleRenderers;
	private SkillSettings.EffectSettings effectSettings;
	
	public float Alpha {
		set {
			// Goes through the Color setter, so changing alpha also runs UpdateColor and advances
			// the fade by the current frame's delta.
			Color = new Color (color.r, color.g, color.b, value);
		}
		get {
			return Color.a;
		}
	}
	
	public Color Color {
		set {
			color = value;
			UpdateColor (Time.deltaTime);
		}
		get {
			return color;
		}
	}

	public virtual void SetSortingOrder (int id) 
	{
        if (this.mesh != null)
        {
            this.mesh.sortingOrder = id;
        }
	}

	public void SetSaturate(float value)
	{
        if (this.mesh != null) {
            foreach (var material in this.mesh.materials) {
                Utils.SetSaturate(material, value);
            }
        }
	}

    /// <summary>
    /// MinMaxCurve is a struct, so the caller must assign the returned copy back. Constant 2 with
    /// scale 0.5 becomes 1; curve modes are scaled through curveMultiplier.
    /// </summary>
    private static ParticleSystem.MinMaxCurve ScaleCurve(ParticleSystem.MinMaxCurve curve, float scale)
    {
        curve.constantMin *= scale;
        curve.constantMax *= scale;
        curve.curveMultiplier *= scale;
        return curve;
    }
    
    /// <summary>
    /// Sizes, speeds, velocities, velocity limits and inherited velocity scale linearly with
    /// sceneScale, while gravity and force scale by its square root. With sceneScale 4, start size
    /// becomes 4x and force 2x. Emission rates scale by emissionScale times settings.Emission.
    /// </summary>
    public static PSMeshRendererUpdater CreateItemEffect(PSMeshRendererUpdater template, SkillSettings.EffectSettings settings, GameObject parent, float sceneScale, float emissionScale, int layer, int sortingOrder)
    {
        var effect = GameObject.Instantiate<PSMeshRendererUpdater> (template);
        effect.transform.SetParent(parent.transform, true);
        
        effect.UpdateMeshEffect(parent);
        Utils.SetLayer(effect, layer, true);
        
        emissionScale *= settings.Emission;
        sceneScale *= settings.Scale;
        var ps = effect.GetComponentsInChildren<ParticleSystem>();
        foreach (var emitter in ps)
        {
            {
                var main = emitter.main;
                main.startSize = ScaleCurve(main.startSize, sceneScale);
                main.startSpeed = ScaleCurve(main.startSpeed, sceneScale);
                // Gravity and force use the square root of the scale, unlike the other particle
                // modules.
                main.gravityModifier = ScaleCurve(main.gravityModifier, Mathf.Sqrt(sceneScale));
                main.simulationSpace = ParticleSystemSimulationSpace.Local;
                main.maxParticles = 100000;
            }
            {
                var velocity = emitter.velocityOverLifetime;
                velocity.x = ScaleCurve(velocity.x, sceneScale);
                velocity.y = ScaleCurve(velocity.y, sceneScale);
                velocity.z = ScaleCurve(velocity.z, sceneScale);
            }
            {
                var limit = emitter.limitVelocityOverLifetime;
                limit.enabled = true;
                limit.separateAxes = false;
                // A zero limit with dampen 1 brings particle speed down to zero, so particles stay
                // where they spawn.
                if (settings.IsLimitVelocity)
                {
                    var l = limit.limit;
                    l.mode = ParticleSystemCurveMode.Constant;
                    l.constant = 0;
                    limit.limit = l;
                    limit.dampen = 1;
                }
                else
                {
                    limit.limit = ScaleCurve(limit.limit, sceneScale);
                    limit.limitX = ScaleCurve(limit.limitX, sceneScale);
                    limit.limitY = ScaleCurve(limit.limitY, sceneScale);
                    limit.limitZ = ScaleCurve(limit.limitZ, sceneScale);
                }
            }
            {
                var inherit = emitter.inheritVelocity;
                inherit.curve = ScaleCurve(inherit.curve, sceneScale);
            }

            {
                var force = emitter.forceOverLifetime;
                force.x = ScaleCurve(force.x, Mathf.Sqrt(sceneScale));
                force.y = ScaleCurve(force.y, Mathf.Sqrt(sceneScale));
                force.z = ScaleCurve(force.z, Mathf.Sqrt(sceneScale));
            }
            {
                var emission = emitter.emission;
                emission.rateOverDistance = ScaleCurve(emission.rateOverDistance, emissionScale);
                emission.rateOverTime = ScaleCurve(emission.rateOverTime, emissionScale);
                // Bursts are removed, so only the scaled continuous rates emit.
                emission.SetBursts(new ParticleSystem.Burst[0]);
            }
            {
                var trails = emitter.trails;
                trails.enabled = false;
            }
            var renderer = emitter.GetComponent<ParticleSystemRenderer>();
            renderer.trailMaterial = null;
            if (!settings.ZBufferOn) {
                foreach (var material in renderer.materials) {
                    material.shader = Game.Shaders.WeaponFXAdditiveNoZbuffer;
                }
            }
            
            // Stopping and clearing before turning prewarm on makes the restarted system begin in
            // its steady state instead of ramping up.
            emitter.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            
            var main2 = emitter.main;
            main2.prewarm = true;
            emitter.Play(true);
            
            // Callers pass one above the item's own order, so particles draw in front of the mesh.
            renderer.sortingOrder = sortingOrder;
        }
        return effect;
    }

	private void UpdateColor (float deltaTime)
	{
		if (Model != null && this.Type == ItemViewType.Dangeon) {
			if (Model.IsExists && Model.IsVisible) {
				// The fade takes 0.5 seconds: at 60 fps each frame adds about 0.033, so a full
				// fade-in takes about 30 frames. Items outside the dungeon skip fading.
				alpha = Mathf.Min (1, alpha + deltaTime / 0.5f);
			} else {
				alpha = Mathf.Max (0, alpha - deltaTime / 0.5f);
			}
		} else {
			alpha = 1;
		}
        if (this.shadow != null)
        {
            Utils.SetAlpha(shadow, alpha * 0.5f);
		}
		
		// Blends the item's own color alpha with the fade alpha. For example, a=0.8 with fade 0.5
		// gives 0.4.
		var c = new Color (color.r, color.g, color.b, color.a * alpha);

        // At zero alpha the renderers' objects are deactivated and the effect is switched off
        // instead of drawing fully transparent.
        if (alpha == 0)
        {
            if (this.mesh != null)
            {
                this.mesh.gameObject.SetActive(false);
            }
            if (this.sprite != null)
            {
                this.sprite.gameObject.SetActive(false);
            }
            if (this.effect != null)
            {
                this.effect.IsActive = false;
            }
        }
        else
        {
            if (this.mesh != null)
            {
                this.mesh.gameObject.SetActive(true);
            }
            if (this.sprite != null)
            {
                this.sprite.gameObject.SetActive(true);
            }

            // The effect is built lazily on the first visible frame and is only toggled
            // afterwards.
            if (this.effect == null)
            {
                if (Model != null && Model.SkillSettings != null && Model.SkillSettings.Effect != null && this.UseEffect && this.mesh != null)
                {
                    // Positioning first means the mesh scale and local position read below are
                    // current.
                    UpdatePosition();
					
                    // Item dialogs keep ItemDialogEffectSettings; the dungeon and hero dialog
                    // branches replace them with HeroDialogEffectSettings.
                    this.effectSettings = Model.SkillSettings.ItemDialogEffectSettings;
                    
                    float sceneScale = 1;
                    this.particleRenderers = new List<Renderer>();
                    int layer = 0;
                    int sortingOrder = 0;
                    if (this.Type == ItemViewType.Dangeon)
                    {
                        sceneScale = 0.5f;
                        // Placed one above the dungeon sorting order at this position, matching
                        // the order UpdatePosition gives the mesh.
                        sortingOrder = Room.GetSortingOrder(this.transform.localPosition) + 1;
                        this.effectSettings = Model.SkillSettings.HeroDialogEffectSettings;
                    }
                    else if (this.Type == ItemViewType.HeroDialog)
                    {
                        layer = 5;
                        sortingOrder = this.mesh.sortingOrder + 1;
                        this.effectSettings = Model.SkillSettings.HeroDialogEffectSettings;
                    }
                    else if (this.Type == ItemViewType.ItemDialog)
                    {
                        layer = 5;
                        sortingOrder = this.mesh.sortingOrder + 1;
                    }
					
					this.effect = CreateItemEffect(
						Model.SkillSettings.Effect, 
						this.effectSettings, 
						this.gameObject, 
						sceneScale * 150 / this.mesh.transform.localScale.x, 
						1, 
						layer, 
						sortingOrder
					);
					
					// These renderers are tinted in UpdateColor and clipped in LateUpdate.
					foreach (var e in this.effect.GetComponentsInChildren<ParticleSystem>()) {
						var emitterRenderer = e.GetComponent<Renderer>();
						if (emitterRenderer != null) {
							this.particleRenderers.Add(emitterRenderer);
						}
					}
                }
            }
            else
            {
                this.effect.IsActive = true;
            }
        }

        if (this.sprite != null)
		{
			this.sprite.color = c;
		}
        if (this.mesh != null)
        {
            foreach (var material in this.mesh.materials)
            {
                material.color = c;
            }
        }

		if (this.particleRenderers != null && this.effectSettings != null) {
			foreach (var renderer in this.particleRenderers) {
				foreach (var material in renderer.materials) {
					// Additive materials fold the alpha into the RGB values and keep alpha at 1,
					// so fading darkens them toward black. With c = (1,1,1,0.5) and Alpha 0.8 the
					// result is (0.4,0.4,0.4,1). Other materials scale only their alpha.
					if (this.effectSettings.IsAdditive) {
						material.color = new Color(
							c.r * c.a * this.effectSettings.Alpha, 
							c.g * c.a * this.effectSettings.Alpha, 
							c.b * c.a * this.effectSettings.Alpha, 
							1
						);
					} else {
						material.color = new Color(c.r, c.g, c.b, c.a * this.effectSettings.Alpha);
					}
				}
			}
		}
		
		OnUpdateColor (c);
	}

	/// <summary>
	/// Called with the final faded color, so subclasses can tint extra parts to match.
	/// </summary>
	protected virtual void OnUpdateColor (Color c)
	{
	}

	/// <summary>
	/// Divides the mask bounds by half the GUI width and height. With a width of 1024, a min.x of
	/// -256 becomes -0.5. The caller must ensure Mask is set.
	/// </summary>
	protected Rect GetClipRect ()
	{
		return new Rect (
			this.Mask.bounds.min.x / (Game.GUI.Width * 0.5f),
			this.Mask.bounds.min.y / (Game.GUI.Height * 0.5f),
			this.Mask.bounds.size.x / (Game.GUI.Width * 0.5f),
			this.Mask.bounds.size.y / (Game.GUI.Height * 0.5f)
		);
	}

	protected override void Update ()
	{
		base.Update ();
		UpdatePosition ();
		UpdateColor (Time.deltaTime);
	}
	
	/// <summary>
	/// Runs after every Update, so the clip uses the mask's position for this frame.
	/// </summary>
	private void LateUpdate ()
	{
		if (this.Mask != null) {
			var clipRect = GetClipRect ();
			if (this.mesh != null) {
				foreach (var material in this.mesh.materials) {
					Utils.SetClipRect (material, clipRect);
				}
			}
	        
			if (this.particleRenderers != null) {
				foreach (var emitterRenderer in this.particleRenderers) {
					foreach (var material in emitterRenderer.materials) {
						Utils.SetClipRect (material, clipRect);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Setting isApplied makes the GUI transform apply only once; later calls from UpdatePosition
	/// change nothing.
	/// </summary>
	private void ApplyTransform (TransformSettings itemTransform)
	{
		ApplyTransform (itemTransform, Matrix4x4.identity);
		isApplied = true;
	}

	private bool IsEqual (Vector3 v1, Vector3 v2)
	{
		return (Mathf.Abs (v1.x - v2.x) < 0.01f && Mathf.Abs (v1.y - v2.y) < 0.01f && Mathf.Abs (v1.z - v2.z) < 0.01f);
	}

	private bool IsEqual (Quaternion q1, Quaternion q2)
	{
		return (Mathf.Abs (q1.x - q2.x) < 0.01f && Mathf.Abs (q1.y - q2.y) < 0.01f && Mathf.Abs (q1.z - q2.z) < 0.01f && Mathf.Abs (q1.w - q2.w) < 0.01f);
	}

	/// <summary>
	/// Multiplies the offset before the item matrix, so the bob acts on top of the configured
	/// transform.
	/// </summary>
	private void ApplyTransform (TransformSettings itemTransform, Matrix4x4 offsetTransform)
	{
		if (this.mesh == null) {
			return;
		}

		if (!isApplied)
		{
			Utils.AplyMatrix4x4 (this.mesh.transform, offsetTransform * itemTransform.GetMatrix ());
		}
	}

	private void UpdatePosition ()
	{
        if (Model != null)
        {
            if (this.Type == ItemViewType.HeroDialog)
            {
                ApplyTransform(Model.ItemSettings.GuiTransform);
            }
            else if (this.Type == ItemViewType.ItemDialog)
            {
                ApplyTransform(Model.ItemSettings.GuiTransform);
            }
            else if (this.Type == ItemViewType.Dangeon)
            {
                if (this.mesh != null)
                {
                    // Pins depth at 899 while keeping x and y.
                    this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 899);
                    // The mesh bobs along the normalized (0,0.25,1) direction with amplitude 5 and
                    // period of about 3.14 seconds.
                    var offset = new Vector3(0, 0.25f, 1).normalized * Mathf.Sin((Time.time + rand) * 2) * 5;
                    // Adds a yaw wobble of up to ±2 degrees. This path never sets isApplied, so
                    // the transform is rebuilt every frame.
                    ApplyTransform(Model.ItemSettings.Transform, Matrix4x4.TRS(new Vector3(offset.x, offset.y, offset.z), Quaternion.Euler(0, Mathf.Sin(Time.time * 1.5f) * 2, 0), new Vector3(1, 1, 1)));
                    // Sorting follows the position in the room, so items overlap correctly with
                    // other dungeon objects.
                    this.mesh.sortingOrder = Room.GetSortingOrder(this.transform.localPosition);
                }
            }
        }
	}
}

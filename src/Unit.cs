/*
 * Base view of every character: dungeon enemies and NPCs, the player (Player) and the hero shown in
 * the village (HeroInfo). Start creates the controller, puts the look of the unit's settings under
 * it unless View was given, paints it with the settings' texture, turns it to the model's rotation
 * and finds its Animator and UnitAttack. The Play methods cross-fade the Animator to the state of
 * their name and play the settings' sounds; each Is...Playing holds while that state has not
 * reached its end. Update keeps the animator at the controller's speed, stopped while frozen once
 * a hit has played, and applies opacity, the fade-in, the hit flash and the lock, vampire and ice
 * effects to the look's materials. Flow messages rise above the unit and stack upward as in Message.
 */
using System.Collections.Generic;
using UnityEngine;

public class Unit : DangeonObject
{
	public static readonly int Idle1Animation = Animator.StringToHash("Idle1");
	public static readonly int Idle2Animation = Animator.StringToHash("Idle2");
	private static readonly int WalkAnimation = Animator.StringToHash("Walk");
	private static readonly int AttackAnimation = Animator.StringToHash("Attack");
	private static readonly int CritAnimation = Animator.StringToHash("Crit");
	private static readonly int FireAnimation = Animator.StringToHash("Fire");
	private static readonly int HitAnimation = Animator.StringToHash("Hit");
	private static readonly int DeathAnimation = Animator.StringToHash("Death");
	private static readonly int RiseAnimation = Animator.StringToHash("Rise");
	private static readonly int VictoryAnimation = Animator.StringToHash("Victory");
	private static readonly int ScrollAnimation = Animator.StringToHash("Scroll");
	private static readonly int ScrollBeginAnimation = Animator.StringToHash("ScrollBegin");
	private static readonly int ScrollBackAnimation = Animator.StringToHash("ScrollBack");
	private static readonly int BottleAnimation = Animator.StringToHash("Bottle");
	private static readonly int BottleBeginAnimation = Animator.StringToHash("BottleBegin");
	private static readonly int BottleBackAnimation = Animator.StringToHash("BottleBack");

	private Renderer[] renderers = new Renderer[0];
	private SkinnedMeshRenderer[] skinnedMeshes = new SkinnedMeshRenderer[0];
	private SpriteRenderer shadow;
	private Ice ice;
	private List<FlowMessage> messages = new List<FlowMessage>();
	private bool isShadowAdded;
	/// <summary>
	/// The alpha last written to the materials; it starts at 1 so a look that nothing fades keeps
	/// the alpha its owner gives it (HeroInfo fades the village hero through PlayerView).
	/// </summary>
	private float appliedAlpha = 1;
	private float showAlpha = 1;
	private float hitFlash;

	public new UnitModel Model
	{
		get { return base.Model as UnitModel; }
		set { base.Model = value; }
	}

	public new UnitController Controller
	{
		get { return base.Controller as UnitController; }
		set { base.Controller = value; }
	}

	/// <summary>
	/// The look: a clone of the settings' template made in Start, or an object given before Start.
	/// </summary>
	public GameObject View { get; set; }
	public Animator Animator { get; private set; }
	public UnitAttack AttackView { get; private set; }
	/// <summary>
	/// Turned about its local Y axis to face where the unit goes or strikes.
	/// </summary>
	public GameObject RotateObject { get; private set; }
	public float Opacity { get; set; } = 1;
	public float LockEffect { get; set; }
	public float VampireEffect { get; set; }
	public bool IsShadowEnabled { get; set; } = true;
	/// <summary>
	/// Set by the dungeon controller while it fades the player out and in.
	/// </summary>
	public bool IsDeathAlphaIsPlaying { get; set; }
	/// <summary>
	/// Height above the unit at which a new flow message starts.
	/// </summary>
	public float FlowMessageStartPosition { get; set; }

	/// <summary>
	/// A unit outside any room is the hero shown in the village.
	/// </summary>
	public bool IsVillage
	{
		get { return Room == null; }
	}

	public bool IsAttackPlaying
	{
		get { return IsPlaying(AttackAnimation) || IsPlaying(CritAnimation) || IsPlaying(FireAnimation); }
	}

	public bool IsHitPlaying
	{
		get { return IsPlaying(HitAnimation); }
	}

	public bool IsDeathPlaying
	{
		get { return IsPlaying(DeathAnimation); }
	}

	public bool IsScrollPlaying
	{
		get { return IsPlaying(ScrollAnimation) || IsPlaying(ScrollBeginAnimation) || IsPlaying(ScrollBackAnimation); }
	}

	public bool IsBottlePlaying
	{
		get { return IsPlaying(BottleAnimation) || IsPlaying(BottleBeginAnimation) || IsPlaying(BottleBackAnimation); }
	}

	protected override void Start()
	{
		base.Start();

		Controller = this is Player ? new PlayerController(this as Player) : new UnitController(this);

		if (View == null && Model.Template != null)
		{
			View = Instantiate(Model.Template, transform);
		}
		if (View != null)
		{
			renderers = View.GetComponentsInChildren<Renderer>();
			skinnedMeshes = View.GetComponentsInChildren<SkinnedMeshRenderer>();
			Animator = View.GetComponentInChildren<Animator>();
			AttackView = View.GetComponentInChildren<UnitAttack>();
			RotateObject = Animator != null ? Animator.gameObject : View;

			if (Model.Texture != null)
			{
				foreach (var item in renderers)
					item.material.mainTexture = Model.Texture;
			}
			// Rotation 0 faces up, 1 right, 2 down and 3 left, as DoTurn measures the yaw.
			if (Model.Rotation >= 0)
			{
				RotateObject.transform.localEulerAngles = new Vector3(0, Model.Rotation * 90, 0);
			}
		}
		if (!IsVillage)
		{
			shadow = Instantiate(Game.Dangeon.ShadowTemplate, transform);
		}

		PlayIdle();
	}

	protected override void Update()
	{
		base.Update();

		if (Animator != null && Controller != null)
		{
			Animator.speed = Controller.IsFreeze && !IsHitPlaying ? 0 : Controller.AnimationSpeed;
		}
		// An idle that has played through goes on with one of the two idles at random.
		if ((IsState(Idle1Animation) || IsState(Idle2Animation)) && Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
		{
			Play(Utils.Random.Next(2) == 0 ? Idle1Animation : Idle2Animation);
		}

		if (Controller != null && Controller.IsFreeze)
		{
			if (ice == null)
			{
				ice = DynamicBehaviour.GetInstance(Game.Dangeon.IceTemplate);
				this.AddChild(ice);
				ice.transform.localPosition = Vector3.zero;
			}
			ice.Stage = Model.FreezeTurns;
		}
		else if (ice != null)
		{
			ice.Stage = 0;
			ice = null;
		}

		if (IsShadowEnabled != isShadowAdded)
		{
			isShadowAdded = IsShadowEnabled;
			foreach (var mesh in skinnedMeshes)
			{
				if (isShadowAdded)
					Game.AddShadow(mesh);
				else
					Game.RemoveShadow(mesh);
			}
		}

		showAlpha = Mathf.Min(1, showAlpha + Time.deltaTime / 0.35f);
		hitFlash = Mathf.Max(0, hitFlash - Time.deltaTime / 0.35f);
		VampireEffect = Mathf.Max(0, VampireEffect - Time.deltaTime);
		UpdateMaterials();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (isShadowAdded)
		{
			foreach (var mesh in skinnedMeshes)
				Game.RemoveShadow(mesh);
		}
	}

	private void UpdateMaterials()
	{
		float alpha = Opacity * showAlpha;
		foreach (var item in renderers)
		{
			foreach (var material in item.materials)
			{
				if (alpha != appliedAlpha)
					material.SetAlpha(alpha);
				material.SetAdditiveFactor(hitFlash);
				material.SetSaturate(Utils.Serp2(1f, 0.15f, LockEffect));
				material.SetMultiplicativeFactor(Utils.Serp2(Color.white, Color.red, VampireEffect));
				material.SetIceFactor(ice != null ? ice.Alpha : 0);
			}
		}
		if (shadow != null)
			shadow.SetAlpha(alpha);
		appliedAlpha = alpha;
	}

	private bool IsState(int animation)
	{
		return Animator != null && Animator.GetCurrentAnimatorStateInfo(0).shortNameHash == animation;
	}

	private bool IsPlaying(int animation)
	{
		return IsState(animation) && Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1;
	}

	/// <summary>
	/// Returns the length of the state started, or 0 without an Animator.
	/// </summary>
	private float Play(int animation, float fadeTime = 0.1f)
	{
		if (Animator == null)
			return 0;
		Animator.CrossFade(animation, fadeTime);
		return Animator.GetCurrentAnimatorStateInfo(0).length;
	}

	/// <summary>
	/// A dead unit keeps lying, and an idle already playing goes on.
	/// </summary>
	public void PlayIdle()
	{
		if (!Model.IsDead && !IsState(Idle1Animation) && !IsState(Idle2Animation))
			Play(Idle1Animation);
	}

	public void PlayWalk()
	{
		if (!IsState(WalkAnimation))
		{
			Play(WalkAnimation);
			Model.UnitSettings.SoundEvents.Walk.Play(this);
		}
	}

	/// <summary>
	/// Returns the time from the start of the attack to its blow or shot, at normal speed.
	/// </summary>
	public float PlayAttack(bool isFire, bool isCrit)
	{
		return Play(isFire ? FireAnimation : isCrit ? CritAnimation : AttackAnimation);
	}

	public virtual void PlayCrit(Vector3 position)
	{
	}

	/// <summary>
	/// Starts the hit animation the given time before the blow lands.
	/// </summary>
	public void PlayAfterDamage(float time)
	{
		Play(HitAnimation, time);
	}

	/// <summary>
	/// A damage of -1 shows no number; a damage of -1 with no healing is the flash of a rage or
	/// crit blow alone.
	/// </summary>
	public void PlayDamage(int damage, int healing)
	{
		hitFlash = 1;
		if (damage >= 0)
		{
			ShowFlowMessage("-" + damage);
			Model.UnitSettings.SoundEvents.Hit.Play(this);
			if (!IsHitPlaying)
				Play(HitAnimation);
		}
		if (healing > 0)
			ShowHeartFlowMessage("+" + healing);
	}

	public void PlayDeath(int damage)
	{
		hitFlash = 1;
		ShowFlowMessage("-" + damage);
		Model.UnitSettings.SoundEvents.Death.Play(this);
		Play(DeathAnimation);
	}

	public void PlayRise()
	{
		Model.UnitSettings.SoundEvents.Rise.Play(this);
		Play(RiseAnimation);
	}

	public void PlayVictory()
	{
		Play(VictoryAnimation);
	}

	public void PlayScroll()
	{
		Play(ScrollAnimation);
	}

	public void PlayBottle()
	{
		Play(BottleAnimation);
	}

	public void PlayScrollBegin()
	{
		Play(ScrollBeginAnimation);
	}

	/// <summary>
	/// Lowers a raised scroll; without one nothing plays.
	/// </summary>
	public void PlayScrollBack()
	{
		if (IsState(ScrollBeginAnimation))
			Play(ScrollBackAnimation);
	}

	public void PlayBottleBegin()
	{
		Play(BottleBeginAnimation);
	}

	public void PlayBottleBack()
	{
		if (IsState(BottleBeginAnimation))
			Play(BottleBackAnimation);
	}

	/// <summary>
	/// Fades the unit in from nothing over 0.35 seconds.
	/// </summary>
	public void ShowFromAlpha()
	{
		showAlpha = 0;
		UpdateMaterials();
	}

	public void ShowFlowMessage(string text)
	{
		ShowFlowMessage(text, null);
	}

	public void ShowHeartFlowMessage(string text)
	{
		ShowFlowMessage(text, Game.Icons.Heart);
	}

	private void ShowFlowMessage(string text, Sprite icon)
	{
		FlowMessage flowMessage = FlowMessage.GetInstance(Game.Dangeon.FlowMessageTemplate);
		flowMessage.transform.position = new Vector3(transform.position.x, transform.position.y + FlowMessageStartPosition, flowMessage.transform.position.z);
		flowMessage.Text = text;
		flowMessage.Icon = icon;
		foreach (var message in messages)
		{
			message.AddY(flowMessage.Height * 1.5f);
		}
		flowMessage.UnlinkAction = UnlinkMessage;
		messages.Add(flowMessage);
	}

	private void UnlinkMessage(FlowMessage message)
	{
		messages.Remove(message);
	}
}

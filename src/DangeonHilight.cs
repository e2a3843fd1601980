/*
 * Fading, optionally blinking highlight sprite. IsVisible fades it in or out over 0.35 s, and
 * HighBlinkTicks adds a stronger pulse for that many seconds. Awake stores the sprite's original
 * color and hides it. Update rebuilds the color from that stored color each frame.
 */
using UnityEngine;

public class DangeonHilight : GameBehaviour
{
	[System.NonSerialized]
	public Point Position = new Point(-1, -1);
	[System.NonSerialized]
	public bool IsVisible;
	[SerializeField]
	private bool isAdditive;
	[SerializeField]
	private bool isBlink = true;
	[System.NonSerialized]
	public int Flag;
	[System.NonSerialized]
	public float HighBlinkTicks;
	private SpriteRenderer sprite;
	private float _alpha;
	private float _r, _g, _b, _a;
	private bool spritesShader;

	protected override void Awake()
	{
		base.Awake();
		sprite = base.GetComponent<SpriteRenderer>();
		// Falls back to a child renderer; one must exist on the object or its children.
		if (sprite == null)
			sprite = base.GetComponentInChildren<SpriteRenderer>();
		_r = sprite.color.r;
		_g = sprite.color.g;
		_b = sprite.color.b;
		_a = sprite.color.a;
		if (isAdditive)
			sprite.color = new Color(0, 0, 0, 0);
		else
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
	}

	protected override void Update()
	{
		base.Update();
		if (IsVisible)
			_alpha = Mathf.Min(_alpha + Time.deltaTime / 0.35f, 1);
		else
			_alpha = Mathf.Max(_alpha - Time.deltaTime / 0.35f, 0);
		float alpha = _alpha;
		// Blinking scales the faded alpha between 50% and 100%.
		if (isBlink)
			alpha = _alpha * ((Mathf.Sin(Time.time * 5) + 1) * 0.5f * 0.5f + 0.5f);
		if (HighBlinkTicks > 0)
		{
			HighBlinkTicks = Mathf.Max(0, HighBlinkTicks - Time.deltaTime);
			// Within each second of countdown, aa rises from 0 to 1 and back. It pulls alpha
			// toward 1 and drives the additive factor up to 2.
			float ss = HighBlinkTicks % 1.0f;
			float aa = 1;
			if (ss > 0.5f)
				aa = Utils.Serp2(1, 0, (ss - .5f) / .5f);
			else
				aa = Utils.Serp2(0, 1, ss / .5f);
			// The sprite gets its own Sprites-shader material the first time a pulse runs.
			if (!spritesShader)
			{
				Destroy(sprite.material);
				sprite.material = new Material(Game.Shaders.Sprites);
				spritesShader = true;
			}

			alpha = Utils.Serp2(alpha, 1, aa);
			Utils.SetAdditiveFactor(sprite.material, aa * 2);
		}
		else
			Utils.SetAdditiveFactor(sprite.material, 0);
		// Additive mode scales every channel, so black is invisible; otherwise only alpha changes.
		if (isAdditive)
			sprite.color = new Color(alpha * _r, alpha * _g, alpha * _b, alpha * _a);
		else
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha * _a);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (sprite != null)
			Destroy(sprite.material);
	}

	/// <summary>
	/// True while visible or still fading out.
	/// </summary>
	public bool IsActive
	{
		get { return (_alpha != 0) || IsVisible; }
	}
}

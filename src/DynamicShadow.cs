/*
 * In forest dungeons, hides a shadow that has a light obstacle sprite by zeroing its alpha.
 * Otherwise it makes a plain sprite shadow pulse in alpha, with a random phase and speed for each
 * instance.
 */
using UnityEngine;

public class DynamicShadow : GameBehaviour
{
	private float baseAlpha;
	private float ticksOffset;
	private float speed;

	private Light2D.LightObstacleSprite obstacleSprite;
	private SpriteRenderer spriteRenderer;



	protected override void Awake()
	{
		base.Awake();
		obstacleSprite = GetComponent<Light2D.LightObstacleSprite>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	protected override void Start()
	{
		base.Start();
		baseAlpha = 1;
		ticksOffset = Utils.Random.NextSingle(0, 10);
		speed = Utils.Random.NextSingle(0.5f, 1);
		Update();
	}

	private void LateUpdate()
	{
		if (Game.Dangeon.Model.Type == DangeonType.Forest)
		{
			if (obstacleSprite != null)
			{
				obstacleSprite.Color.a = 0;
			}
			else if (spriteRenderer != null)
			{
				// The sine is mapped to 0..1 and then to 0.5..1, so the shadow never fades below
				// half of baseAlpha.
				float alpha = (Mathf.Sin(Time.time * speed * 10 + ticksOffset) + 1) * 0.5f;
				alpha = (alpha + 1) * 0.5f;
				spriteRenderer.SetAlpha(baseAlpha * alpha);
			}
		}
	}
}

/*
 * Fades a sprite or UI image by IsVisible. Awake records the starting colour, and each frame a
 * visibility factor moves toward 1 or 0 over 0.35 seconds, is optionally pulsed, and is applied
 * either to all four stored channels or to alpha alone.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Hilight : GameBehaviour
{
	[SerializeField] private bool isAdditive;
	[SerializeField] private float blinkFactor;
	
	[NonSerialized] public bool IsVisible;

	private SpriteRenderer sprite;
	private Image image;
	private float visibleAlpha;

	private float _r, _g, _b, _a;

	protected override void Awake()
	{
		base.Awake();
		
		sprite = GetComponent<SpriteRenderer>();
		image = GetComponent<Image>();

		if(sprite != null)
		{
			_r = sprite.color.r;
			_g = sprite.color.g;
			_b = sprite.color.b;
			_a = sprite.color.a;
		}

		// When both components exist, the image's colour is the one recorded.
		if(image != null)
		{
			_r = image.color.r;
			_g = image.color.g;
			_b = image.color.b;
			_a = image.color.a;
		}

		UpdateAlpha();
	}

	protected override void Update()
	{
		base.Update();

		UpdateAlpha();
	}

	private void UpdateAlpha()
	{
		if(IsVisible)
		{
			visibleAlpha = Mathf.Min(visibleAlpha + Time.deltaTime / 0.35f, 1.0f);
		}
		else
		{
			visibleAlpha = Mathf.Max(visibleAlpha - Time.deltaTime / 0.35f, 0.0f);
		}
		
		float alpha = visibleAlpha;
		if(blinkFactor != 0)
		{
			// The pulse wave runs from 0.5 to 1, and blinkFactor blends from steady at 0 to the
			// full pulse at 1. For example, a factor of 1 with a sine of -1 halves the alpha.
			alpha = alpha * Utils.Lerp(1.0f, (Mathf.Sin(Time.time * 5f) + 1.0f) * 0.5f * 0.5f + 0.5f, blinkFactor);
		}

		// Additive mode scales the stored RGB as well as alpha. The other mode keeps the current
		// RGB and sets alpha only.
		if(isAdditive)
		{
			if(sprite != null)
			{
				sprite.color = new Color(alpha * _r, alpha * _g, alpha * _b, alpha * _a);
			}
			if(image != null)
			{
				image.color = new Color(alpha * _r, alpha * _g, alpha * _b, alpha * _a);
			}
		}
		else
		{
			if(sprite != null)
			{
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha * _a);
			}
			if(image != null)
			{
				image.color = new Color(image.color.r, image.color.g, image.color.b, alpha * _a);
			}
		}
	}
}

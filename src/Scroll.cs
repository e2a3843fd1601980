/*
 * Draws a scroll item through the child SpriteRenderer it finds in Awake. The renderer follows the
 * item's colour and draws one sorting layer above it. Start picks the sprite from the item's
 * ScrollSettings.
 */
using UnityEngine;

public class Scroll : Item
{
	private SpriteRenderer spriteRenderer;

	protected override void Awake()
	{
		base.Awake();
		spriteRenderer = GetComponentInChildren<SpriteRenderer>();
		if (spriteRenderer != null)
		{
			// Each scroll gets its own material instance built from the shared sprite shader.
			spriteRenderer.material = new Material (Game.Shaders.Sprites);
		}
	}

	protected override void Start()
	{
		base.Start();
		if (Model != null)
		{
			var scroll = Model.ItemSettings as ScrollSettings;
			if (scroll != null)
			{
				if (spriteRenderer != null)
				{
					var action = scroll.GetComponent<ScrollAction>();
					// A bottle kept as a hero item keeps its existing sprite, and every other case
					// shows the settings sprite.
					if (!action.IsBottle || this.Type != ItemViewType.HeroDialog)
					{
						spriteRenderer.sprite = scroll.Sprite;
					}
				}
			}
		}
	}

	protected override void OnUpdateColor(Color c)
	{
		base.OnUpdateColor(c);
		if (spriteRenderer != null)
		{
			spriteRenderer.color = c;
		}
	}

	public override void SetSortingOrder(int id)
	{
		base.SetSortingOrder(id);
		if (spriteRenderer != null)
		{
			// One above the item's own order, so the scroll sprite draws on top.
			spriteRenderer.sortingOrder = id + 1;
		}
	}

	protected override void Update()
	{
		base.Update();
	}

}

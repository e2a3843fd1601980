/*
 * Makes a child copy of each serialized sprite renderer and, every frame, copies the source's
 * sprite, scale, alpha, flips, material and sorting onto that copy. Copy 0 takes the source's own
 * color and copies 1 to 4 take the dungeon's ambient color.
 */
using UnityEngine;

class AmbientLightEffect : GameBehaviour
{
	[SerializeField] private SpriteRenderer[] sprite;
	private SpriteRenderer[] spriteObject;



	protected override void Awake()
	{
		base.Awake();
		
		if (sprite != null)
		{
			spriteObject = new SpriteRenderer[sprite.Length];

			for (int i = 0; i < sprite.Length; i++)
			{
				spriteObject[i] = Instantiate<SpriteRenderer>(sprite[i]);
				spriteObject[i].transform.SetParent(transform, false);
			}
		}

		SetShadowColor();
	}

	/// <summary>
	/// Indexes up to 4 directly, so at least five sprites must be assigned.
	/// </summary>
	private void SetShadowColor()
	{
		spriteObject[0].color = Game.Dangeon.ShadowColor;
		spriteObject[0].color = sprite[0].color;

		for (int i = 1; i < 5; i++)
		{
			spriteObject[i].color = Game.Dangeon.AmbientColor;
		}
	}



	public void SetEnabled(int index, bool value)
	{
		spriteObject[index].enabled = value;
	}

	/// <summary>
	/// Resets each copy's world rotation to zero.
	/// </summary>
	public void SetTransform(Transform parent)
	{
		for (int i = 0; i < spriteObject.Length; i++)
		{
			var tr = spriteObject[i].transform;
			tr.transform.eulerAngles = new Vector3(0, 0, 0);
		}
	}



	public void SetActive(bool active)
	{
		for (int i = 0; i < spriteObject.Length; i++)
		{
			spriteObject[i].gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// SetShadowColor runs before UpdateSprite, so the alpha of the color it sets is replaced by
	/// the source's alpha in the same frame.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		SetShadowColor();
		UpdateSprite();
	}

	private void UpdateSprite()
	{
		if (spriteObject != null)
		{
			for (int i = 0; i < spriteObject.Length; i++)
			{
				spriteObject[i].transform.localScale = sprite[i].transform.localScale;
				spriteObject[i].sprite = sprite[i].sprite;
				spriteObject[i].SetAlpha(sprite[i].color.a);
				spriteObject[i].flipX = sprite[i].flipX;
				spriteObject[i].flipY = sprite[i].flipY;
				spriteObject[i].material = sprite[i].sharedMaterial;
				spriteObject[i].sortingLayerID = sprite[i].sortingLayerID;
				spriteObject[i].sortingOrder = sprite[i].sortingOrder;
			}
		}
	}
}

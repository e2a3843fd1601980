/*
 * Fades a skull's mesh and sprite from its SkullModel: the mesh shows while the skull exists and
 * is visible, and the sprite shows while it exists. Both fade in over 1 second and out over 0.35
 * seconds.
 */
using UnityEngine;

public class Skull : DangeonObject
{
	private MeshRenderer mesh;
	private SpriteRenderer sprite;

	/// <summary>
	/// Starting at -1, a newly shown skull stays at zero alpha for its first second and reaches
	/// full alpha after two. With no model, the first update snaps both to 0.
	/// </summary>
	private float skullAlpha = -1;
	private float spriteAlpha = -1;



	public SkullModel Model
	{
		get { return (base.Model as SkullModel); }
	}



	protected override void Awake()
	{
		base.Awake();
		mesh = GetComponentInChildren<MeshRenderer>();
		sprite = GetComponentInChildren<SpriteRenderer>();
		Update();
	}

	protected override void Update()
	{
		base.Update();
		Update(Time.deltaTime);
	}

	public void Update(float delta)
	{
		// Uses last frame's skullAlpha, so the mesh is switched off only once it has fully faded
		// out after the skull is removed.
		if ((Model != null) && (Model.IsExists == false) && (skullAlpha == 0))
		{
			mesh.gameObject.SetActive(false);
		}
		else
		{
			mesh.gameObject.SetActive(true);
		}

		if ((Model != null) && (Model.IsExists) && (Model.IsVisible))
		{
			skullAlpha = Mathf.Min(1, skullAlpha + delta);
		}
		else
		{
			skullAlpha = Mathf.Max(0, skullAlpha - (delta / 0.35f));
		}

		if ((Model != null) && (Model.IsExists))
		{
			spriteAlpha = Mathf.Min(1, spriteAlpha + delta);
		}
		else
		{
			spriteAlpha = Mathf.Max(0, spriteAlpha - (delta / 0.35f));
		}

		mesh.material.SetAlpha(Mathf.Max(0, skullAlpha));
		sprite.SetAlpha(Mathf.Max(0, spriteAlpha));
	}
}

/*
 * Shows ice in stages, with one child mesh per stage, and Setting Stage picks which mesh is shown.
 * Update fades the overall Alpha in while Stage is above zero and out at zero. It also fades each
 * mesh toward shown or hidden and applies the product of the two alphas to every material of that
 * mesh. Each fade takes 0.35 seconds from 0 to 1. Once Stage is 0, Alpha is 0 and the ambient
 * particles have died, the object deactivates itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ice : DynamicBehaviour
{
	[SerializeField] private ParticleSystem particles;
	[SerializeField] private ParticleSystem hitParticles;
	[NonSerialized] private int stage;
	private int showIndex;
	private List<MeshRenderer> meshes = new List<MeshRenderer>();
	private float[] alphas;


	public float Alpha { get; private set; }





	protected override void Awake()
	{
		base.Awake();

		for (int i = 0; i < transform.childCount; i++)
		{
			MeshRenderer mesh = transform.GetChild(i).GetComponent<MeshRenderer>();

			if (mesh != null)
			{
				// Inserting at 0 reverses child order, so the last child mesh becomes stage 1.
				meshes.Insert(0, mesh);
			}
		}

		alphas = new float[meshes.Count];
	}

	protected override void OnReset()
	{
		base.OnReset();

		showIndex = -1;
		stage = 0;
		Alpha = 0;
		Update();
		gameObject.SetActive(true);
		enabled = true;

		particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
		particles.Play(true);
		hitParticles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
	}

	protected override void Update()
	{
		base.Update();
		UpdateAlpha(Time.deltaTime);
		UpdateStageAlpha(Time.deltaTime);

		if ((stage == 0) && (Alpha == 0) && (particles.IsAlive() == false))
		{
			gameObject.SetActive(false);
		}
	}

	
	
	private void UpdateAlpha(float delta)
	{
		if (stage > 0)
		{
			Alpha = Mathf.Min(1, Alpha + (delta / 0.35f));
		}
		else
		{
			Alpha = Mathf.Max(0, Alpha - (delta / 0.35f));
		}
	}

	private void UpdateStageAlpha(float delta)
	{
		for (int i = 0; i < meshes.Count; i++)
		{
			if (i == showIndex)
			{
				alphas[i] = Mathf.Min(1, alphas[i] + (delta / 0.35f));
			}
			else
			{
				alphas[i] = Mathf.Max(0, alphas[i] - (delta / 0.35f));
			}

			foreach (Material mtr in meshes[i].materials)
			{
				mtr.SetAlpha(Alpha * alphas[i]);
			}
		}
	}



	public void PlayParticles()
	{
		hitParticles.Play();
	}



	public int Stage
	{
		get { return stage; }
		set
		{
			// Stage 1 shows mesh 0, and stages beyond the mesh count show the last one. With 3
			// meshes, Stage 5 gives index 2, and Stage 0 gives -1, which hides all.
			int newShowIndex = Mathf.Min(value - 1, meshes.Count - 1);

			// Hit particles play only when a mesh that was already shown changes to another.
			if ((showIndex >= 0) && (newShowIndex != showIndex))
			{
				hitParticles.Play();
			}

			if (stage == 0 && value > 0)
			{
				stage = value;
				// Runs before showIndex is updated, so every mesh not at the old index snaps to
				// alpha 0; after Stage was 0 that is every mesh. The new mesh then fades in from
				// nothing.
				UpdateStageAlpha(100);
			}
			else
			{
				stage = value;
			}

			if (stage == 0)
			{
				particles.Stop(true, ParticleSystemStopBehavior.StopEmitting);
			}

			showIndex = newShowIndex;
		}
	}
}

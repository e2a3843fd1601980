/*
 * Shows one level slot of a dungeon progress strip. Initialize shows the open or the closed art by
 * comparing the slot's level with the current building's dungeon level, adds stairs, wood or the
 * end image, and then parents the slot. OpenAnimation and CloseAnimation are coroutines that each
 * run for half a second, cross-fading the closed image and pulsing the scale. OpenAnimation also
 * switches on blinking, which Update then applies to the open image every frame. Alpha forwards to
 * the CanvasGroup fetched in Awake, so it can only be used after Awake has run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ProgressDialogSlot : GameBehaviour
{
	#region Fields and properties (inspector)

	[SerializeField] private Image open;
	[SerializeField] private Image close;
	[SerializeField] private Image stairs;
	[SerializeField] private Image wood;
	[SerializeField] private Image end;

	#endregion



	#region Fields and properties

	private bool blink = false;
	private float blinkTicksBegin;

	private CanvasGroup canvas;

	public float Alpha
	{
		get
		{
			return canvas.alpha;
		}
		set
		{
			canvas.alpha = value;
		}
	}

	#endregion



	#region Methods

	protected override void Awake()
	{
		base.Awake();

		canvas = GetComponent<CanvasGroup>();
	}

	public void Initialize(int level, bool isEnd, Transform parent)
	{
		// A slot above the current dungeon level starts closed, and the current level and every
		// lower one start open. For example, with dungeon level 3, slot 4 is closed and slot 3 is
		// open.
		if (level > Game.Model.CurrentBuilding.Dangeon.Level)
		{
			Utils.SetAlpha(open, 0);
			Utils.SetAlpha(close, 1);
		}
		else
		{
			Utils.SetAlpha(open, 1);
			Utils.SetAlpha(close, 0);
		}

		Utils.SetAlpha(stairs, 0);
		Utils.SetAlpha(wood, 0);

		if (end != null)
		{
			Utils.SetAlpha(end, 0);
		}

		// A slot that is not the end shows stairs for a dungeon and wood for a forest; any other
		// dungeon type shows neither.
		if (!isEnd)
		{
			switch (Game.Model.CurrentBuilding.Dangeon.Type)
			{
				case DangeonType.Dangeon:
					Utils.SetAlpha(stairs, 1);
					break;
				case DangeonType.Forest:
					Utils.SetAlpha(wood, 1);
					break;
			}
		}
		else
		{
			Utils.SetAlpha(end, 1);
		}

		transform.SetParent(parent, false);
	}

	public IEnumerator OpenAnimation()
	{
		blinkTicksBegin = Time.time;
		blink = true;

		float animationTicks = 0;
		float animationLength = 0.5f;

		// animationTicks runs from 0 to 1 over animationLength seconds, and Mathf.Min clamps the
		// last step to exactly 1 so the loop stops after that frame.
		while (animationTicks < 1)
		{
			animationTicks = Mathf.Min(1, animationTicks + Time.deltaTime / animationLength);

			Utils.SetAlpha(close, 1 - animationTicks);

			float scale = 1 + Utils.Serp(animationTicks) * 0.25f;
			close.transform.localScale = new Vector3(scale, scale, scale);

			// Serp2 gets animationTicks * 2, so its input spans 0 to 2 while the slot's scale
			// animates.
			scale = 1 + Utils.Serp2(animationTicks * 2) * 0.25f;
			transform.localScale = new Vector3(scale, scale, scale);

			yield return null;
		}
	}

	public IEnumerator CloseAnimation()
	{
		float animationTicks = 0;
		float animationLength = 0.5f;

		while (animationTicks < 1)
		{
			animationTicks = Mathf.Min(1, animationTicks + Time.deltaTime / animationLength);

			Utils.SetAlpha(open, 1 - animationTicks);
			Utils.SetAlpha(close, animationTicks);

			// This mirrors OpenAnimation: the closed image fades in, its scale term is fed 1 -
			// ticks, and the slot's own scale is reduced instead of enlarged.
			float scale = 1 + Utils.Serp(1 - animationTicks) * 0.25f;
			close.transform.localScale = new Vector3(scale, scale, scale);

			scale = 1 - Utils.Serp2(animationTicks * 2) * 0.25f;
			transform.localScale = new Vector3(scale, scale, scale);

			yield return null;
		}
	}

	protected override void Update()
	{
		base.Update();

		if (blink)
		{
			// sin(t*6 - π/2) ranges over -1..1, so alpha swings between 0.5 and 1. The phase shift
			// makes it start at 0.5, since sin(-π/2) = -1. One cycle takes 2π/6, about 1.05 s.
			Utils.SetAlpha(open, 0.5f + (Mathf.Sin((Time.time - blinkTicksBegin) * 6 - 0.5f * Mathf.PI) + 1) * 0.25f);
		}
	}

	#endregion
}

/*
 * Each frame picks a warning tint for the child glows and the matching looping sound. The tint is
 * red when the current hero has exactly 1 health, and otherwise blue-green when turns run low and
 * the hero still has health. The tint goes to the FloatValue channels as end values. The child
 * glows are shown only while any channel's Value is above zero; they take that color with their
 * own alpha kept, and get a pulse between 0.75 and 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class LowHealthTurnsEffect : GameBehaviour
{
	private List<GlowEffect> glows = new List<GlowEffect>();
	private FloatValue r;
	private FloatValue g;
	private FloatValue b;



	protected override void Awake()
	{
		base.Awake();

		for (int i = 0; i < transform.childCount; i++)
		{
			GlowEffect child = transform.GetChild(i).GetComponent<GlowEffect>();

			if (child != null)
			{
				glows.Add(child);
			}
		}

		r = new FloatValue(0, 1);
		g = new FloatValue(0, 1);
		b = new FloatValue(0, 1);
	}

	protected override void Update()
	{
		base.Update();

		float rEnd = 0;
		float gEnd = 0;
		float bEnd = 0;
		bool playLowHealth = false;
		bool playLowMoves = false;

		if (Game.IsDangeon)
		{
			// Low health takes priority over low turns. Turns count as low at 5% of TurnsBegin or
			// less, or below 11, so with 300 starting turns, 15 left already counts.
			if (Game.Model.CurrentHero.Health == 1)
			{
				rEnd++;
				playLowHealth = true;
			}
			else if ((Game.Model.CurrentHero.TurnsLeft / (float)Game.Model.CurrentHero.TurnsBegin <= 0.05f) || (Game.Model.CurrentHero.TurnsLeft < 11))
			{
				if (Game.Model.CurrentHero.Health > 0)
				{
					gEnd += 0.5f;
					bEnd++;
					playLowMoves = true;
				}
			}
		}

		r.EndValue = rEnd;
		g.EndValue = gEnd;
		b.EndValue = bEnd;

		if (!Game.IsDangeon)
		{
			r.BeginValue = 0;
			g.BeginValue = 0;
			b.BeginValue = 0;
		}

		float rValue = r.Value;
		float gValue = g.Value;
		float bValue = b.Value;
		float alpha = Utils.Lerp(0.75f, 1, (Mathf.Sin(Time.time * 3) + 1) * 0.5f);

		foreach (GlowEffect glow in glows)
		{
			glow.gameObject.SetActive((rValue > 0) || (gValue > 0) || (bValue > 0));

			if (glow.Image != null)
			{
				glow.Image.color = new Color(rValue, gValue, bValue, glow.Image.color.a);
			}

			glow.Alpha = alpha;
		}

		if (playLowHealth)
		{
			Game.Settings.Sound.GamePlay.LowHealth.Play();
		}
		else
		{
			Game.Settings.Sound.GamePlay.LowHealth.Stop(true);
		}

		if (playLowMoves)
		{
			Game.Settings.Sound.GamePlay.LowMoves.Play();
		}
		else
		{
			Game.Settings.Sound.GamePlay.LowMoves.Stop(true);
		}
	}
}

/*
 * Makes the first two child light sprites flicker together, scaling each one's starting alpha by a
 * sine with a random phase and speed.
 */
using Light2D;
using UnityEngine;

public class LavaEffect : GameBehaviour
{
	private float light1Max;
	private float light2Max;
	private LightSprite light1;
	private LightSprite light2;
	private float ticks;
	private float speed;



	protected override void Start()
	{
		base.Start();
		light1 = transform.GetChild(0).GetComponent<LightSprite>();
		light2 = transform.GetChild(1).GetComponent<LightSprite>();
		light1Max = light1.Color.a;
		light2Max = light2.Color.a;
		ticks = Utils.Random.NextSingle() * 10;
		speed = (Utils.Random.NextSingle() * 0.4f) + 0.8f;
	}

	protected override void Update()
	{
		base.Update();
		// The sine maps to a factor from 0.25 to 1.25, so at its peak each light is brighter than
		// its starting alpha.
		float value = ((Mathf.Sin((ticks + Time.time) * speed) + 0.5f) * 0.5f) + 0.5f;
		light1.Color = new Color(light1.Color.r, light1.Color.g, light1.Color.b, value * light1Max);
		light2.Color = new Color(light2.Color.r, light2.Color.g, light2.Color.b, value * light2Max);
	}
}

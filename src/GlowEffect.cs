/*
 * Scrolls the texture of an Image horizontally through its own additive material and pulses the
 * Image alpha, scaled by Alpha, which LowHealthTurnsEffect sets each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlowEffect : GameBehaviour
{
	[SerializeField] private bool flip;
	[SerializeField] private float speed;
	[SerializeField] private float offset;
	[SerializeField] private float scaleX = 1;
	[SerializeField] private float scaleY = 1;

	private Material material;
	private Image image;

	private int textureID;

	public float Alpha;



	protected override void Awake()
	{
		base.Awake();
		// A new Material is made for each instance, so the texture offset and keyword do not
		// affect other glows.
		material = new Material(Game.Shaders.SpritesAdditive);
		textureID = Shader.PropertyToID("_MainTex");
		image = GetComponent<Image>();
		image.material = material;
	}

	protected override void Update()
	{
		base.Update();
		material.SetTextureOffset(textureID, new Vector2(Time.time * speed, 0));
		material.SetTextureScale(textureID, new Vector2(scaleX, scaleY));

		if (flip)
		{
			material.EnableKeyword("FLIP_TEXTURE");
		}

		// Pulses between 0.5 and 1 with a period of about 3.1 seconds, and offset shifts the
		// phase. Alpha starts at 0, so the image stays hidden until it is set.
		float value = Utils.Lerp(0.5f, 1, (Mathf.Sin((Time.time * 2) + offset) + 1) * 0.5f);
		image.SetAlpha(value * Alpha);
	}



	public Image Image
	{
		get { return image; }
	}
}

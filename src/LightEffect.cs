/*
 * Clones the serialized light sprite as a child in Start. Every frame it copies the source's
 * enabled state, local transform, color, sprite, sorting order, material, origin and shape onto
 * the clone. With no source assigned nothing is cloned and Update does nothing.
 */
using Light2D;
using UnityEngine;

public class LightEffect : GameBehaviour
{
	[SerializeField] private LightSprite _light;
	private LightSprite lightObject;



	protected override void Start()
	{
		base.Start();

		if (_light != null)
		{
			lightObject = Instantiate(_light);
			lightObject.transform.SetParent(transform, false);
		}
	}

	protected override void Update()
	{
		base.Update();
		UpdateLight();
	}

	private void UpdateLight()
	{
		if (lightObject != null)
		{
			// The clone's GameObject is switched only when the enabled states differ, and the next
			// line makes them equal, so SetActive runs once per change.
			if (lightObject.enabled != _light.enabled)
			{
				lightObject.gameObject.SetActive(_light.enabled);
			}

			lightObject.enabled = _light.enabled;
			lightObject.transform.localPosition = _light.transform.localPosition;
			lightObject.transform.localRotation = _light.transform.localRotation;
			lightObject.transform.localScale = _light.transform.localScale;
			lightObject.Color = _light.Color;
			lightObject.Sprite = _light.Sprite;
			lightObject.SortingOrder = _light.SortingOrder;
			lightObject.Material = _light.Material;
			lightObject.LightOrigin = _light.LightOrigin;
			lightObject.Shape = _light.Shape;
		}
	}
}

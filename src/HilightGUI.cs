/*
 * Makes a pulsing glow on this object's images. Awake gathers them and gives each one a material
 * with the game's sprite shader. Each frame, Update fades a strength value toward on or off and
 * writes a sine-pulsed factor into every material. Activate with a time sets a deadline that
 * Update uses to turn the glow off.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HilightGUI: GameBehaviour {

	private const float fadeTime = 0.35f;

	private List<Image> images;
	private float _alpha;

	private bool isActive = false;
	private bool deactivateByTime = false;
	private float deactivateTime;

	protected override void Awake() {
		base.Awake();
		images = new List<Image>(GetComponentsInChildren<Image>());
		Image image = GetComponent<Image>();
		if (image != null){
			images.Add(image);
		}
		foreach (Image i in images){
			if (i.material.shader != Game.Shaders.Sprites){
				i.material = new Material(Game.Shaders.Sprites);
			}
		}
	}

	protected override void Update() {
		base.Update();
		if (isActive && deactivateByTime && deactivateTime <= Time.time) {
			Deactivate();
		}
		if (isActive) {
			// Fades in over fadeTime: _alpha goes 0 to 1 in 0.35 s and back to 0 in the same time.
			_alpha = Mathf.Min(_alpha + Time.deltaTime / fadeTime, 1);
		} else {
			_alpha = Mathf.Max(_alpha - Time.deltaTime / fadeTime, 0);
		}
		// (sin(5t) + 1) / 2 swings between 0 and 1 about every 1.26 s and is scaled by _alpha, so
		// at _alpha 0.5 the peak is 0.5.
		float sinAlpha = _alpha * (Mathf.Sin(Time.time * 5) + 1) * 0.5f;
		foreach (Image i in images) {
			Utils.SetSecondAdditiveFactor(i.material, sinAlpha);
		}
	}

	/// <summary>
	/// Update turns the glow off once Time.time reaches now + time.
	/// </summary>
	public void Activate(float time) {
		deactivateByTime = true;
		deactivateTime = Time.time + time;
		isActive = true;
	}

	public void Activate() {
		deactivateByTime = false;
		isActive = true;
	}

	public void Deactivate() {
		isActive = false;
		deactivateByTime = false;
	}

}

/*
 * Fades a SpriteRenderer's alpha toward 1 or 0 each frame depending on IsVisible. Awake sets the
 * starting alpha instantly, and Update then moves it gradually.
 */
using UnityEngine;

public class Visibility : GameBehaviour {
  private SpriteRenderer sprite;
  private float alpha;
  public bool IsVisible = true;

  protected override void Awake() {
    base.Awake();
    sprite = GetComponent<SpriteRenderer>();
    if (IsVisible) {
      SetAlpha(1f);
    } else {
      SetAlpha(0f);
    }
  }

  /// <summary>
  /// The alpha is kept in a field even without a sprite, so the fade still advances and stays
  /// clamped.
  /// </summary>
  private void SetAlpha(float alpha) {
    this.alpha = alpha;
    if (sprite != null) {
      sprite.SetAlpha(alpha);
    }
  }

  protected override void Update() {
    base.Update();
    // A full fade takes 0.5 s, so each frame moves alpha by deltaTime / 0.5. At 60 fps that is
    // about 0.033 per frame.
    const float time = 0.5f;
    if (IsVisible) {
      if (alpha < 1f) {
        alpha += Time.deltaTime / time;
        if (alpha > 1f) {
          alpha = 1f;
        }
        SetAlpha(alpha);
      }
    } else {
      if (alpha > 0f) {
        alpha -= Time.deltaTime / time;
        if (alpha < 0f) {
          alpha = 0f;
        }
        SetAlpha(alpha);
      }
    }
  }
}

/*
 * Plays a startup sequence driven by a mode counter that Update advances. A full-screen black
 * Image fades out to reveal an optional publisher image read from publisher.png or publisher.jpg
 * in the working directory, holds it two seconds, then fades back to black. The serialized default
 * splash is then swapped in, revealed and held the same way, and a final fade to black loads scene
 * index 1. Awake picks the starting mode: 0 when a publisher image loads, 3 otherwise, which skips
 * straight to the default splash.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Splash : GameBehaviour {

    [SerializeField]
    private Texture2D defaultSplash;

    [SerializeField]
    private Image black;

    private Texture2D publisherSplash;

    private Image splash;
    private RectTransform rectTransform;

    private float wait;

    /// <summary>
    /// Step in the fade sequence; each case moves it on by one, and at 7 no case matches, so the
    /// component idles after the scene load call.
    /// </summary>
    private int mode = 0;

    public Splash() {
    }

    protected override void Awake() {
        splash = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();

        string path = "publisher.png";
        if (!File.Exists(path)) {
            path = "publisher.jpg";
            if (!File.Exists(path)) {
                path = string.Empty;
            }
        }

		if (path != string.Empty) {
			byte[] bytes = File.ReadAllBytes(path);
			// LoadImage resizes this 1x1 texture to the decoded image's size; the last argument
			// makes the texture linear rather than sRGB.
			publisherSplash = new Texture2D (1, 1, TextureFormat.ARGB32, false, true);
			publisherSplash.filterMode = FilterMode.Bilinear;

			// A file that fails to decode is dropped the same way as a missing file, so the
			// sequence starts at the default splash.
			if (!publisherSplash.LoadImage (bytes)) {
				publisherSplash = null;
				mode = 3;
			}
		} else {
			mode = 3;
		}

		// Start fully covered, so each reveal fades in from black.
		Utils.SetAlpha(black, 1.0f);

        base.Awake();
    }
    protected override void Start() {
        base.Start();

        Advertisement.Initialize();
        Steam.Initialize();
    }

    protected override void Update() {
        base.Update();

        switch (mode) {
            case 0: {
                    // Runs for one frame only; a pixels-per-unit of 1 plus the sizeDelta below
                    // make the Image match the picture's pixel dimensions.
                    splash.sprite = Sprite.Create(publisherSplash, new Rect(0, 0, publisherSplash.width, publisherSplash.height), new Vector2(0.5f, 0.5f), 1.0f, 1, SpriteMeshType.Tight, new Vector4(0, 0, 0, 0));
                    rectTransform.sizeDelta = new Vector2(publisherSplash.width, publisherSplash.height);
                    mode += 1;
                    break;
                }
            case 1: {
                    Utils.DecraseAlpha(black, 0.5f, Time.deltaTime);
                    if (Utils.GetAlpha(black) == 0) {
                        wait = 2.0f;
                        mode += 1;
                    }
                    break;
                }
            case 2: {
                    wait -= Time.deltaTime;
                    if (wait <= 0) {
                        mode += 1;
                    }
                    break;
                }
            case 3: {
                    // Entered straight from Awake when there is no publisher image; black is
                    // already opaque then, so the swap happens as soon as the alpha reads 1.
                    Utils.IncraseAlpha(black, 0.5f, Time.deltaTime);
                    if (Utils.GetAlpha(black) == 1) {
                        splash.sprite = Sprite.Create(defaultSplash, new Rect(0, 0, defaultSplash.width, defaultSplash.height), new Vector2(0.5f, 0.5f));
                        rectTransform.sizeDelta = new Vector2(defaultSplash.width, defaultSplash.height);
                        mode += 1;
                    }
                    break;
                }
            case 4: {
                    Utils.DecraseAlpha(black, 0.5f, Time.deltaTime);
                    if (Utils.GetAlpha(black) == 0) {
                        wait = 2.0f;
                        mode += 1;
                    }
                    break;
                }
            case 5: {
                    wait -= Time.deltaTime;
                    if (wait <= 0) {
                        mode += 1;
                    }
                    break;
                }
            case 6: {
                    Utils.IncraseAlpha(black, 0.5f, Time.deltaTime);
                    if (Utils.GetAlpha(black) == 1) {
                        // Mode moves past 6 in the same frame, so the load is requested once.
                        SceneManager.LoadScene(1);
                        mode += 1;
                    }
                    break;
                }
        }
    }
}

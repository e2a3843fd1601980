/*
 * Runs a loading screen in two roles chosen by whether the object has a CanvasGroup. Without one,
 * Update steps a state machine that starts an async scene load, fades a black cover while filling
 * the progress bar, fades back to black, then allows activation. With one, it fades in a hint
 * overlay, plays an ad, fills the bar over about four seconds, and waits for a key before fading
 * out once mode is set to 3. LoadScene stores the requested scene in a static field that the
 * loader consumes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : GameBehaviour {
    /// <summary>
    /// Ignores calls while a scene is pending and negative indexes. Otherwise it records the target
    /// and loads build index 1, whose Update later reads loadScene.
    /// </summary>
    public static void LoadScene(int index) {
        if (loadScene >= 0) return;

        loadScene = index;

        if (loadScene < 0) return;

        SceneManager.LoadScene(1);
    }

    protected override void Awake() {
        base.Awake();

        canvas = GetComponent<CanvasGroup>();
        bars = progressBar.GetComponentsInChildren<Image>();

        UpdateProgressBar(0);
    }

    /// <summary>
    /// Resets the overlay each time it is enabled. Complexity is forced back to 1 here, so hints
    /// are always filtered at complexity 1 regardless of earlier Complexity settings.
    /// </summary>
    void OnEnable() {
        if (canvas != null) {
            canvas.alpha = 0;
        }

        loadingTicks = 0;

        UpdateProgressBar(0);

        mode = 0;

        this.Text = string.Empty;

        complexity = 1;

        showAd = false;

        if (hintText != null) {
            List<HintSettings> hints = new List<HintSettings>();

            foreach (HintSettings setting in Game.Settings.Hints) {
                if  (complexity >= setting.MinComplexity && complexity <= setting.MaxComplexity) {
                    hints.Add(setting);
                }
            }

            if  (hints.Count > 0) {
                hintText.gameObject.SetActive(true);
                hintBackground.gameObject.SetActive(true);

                hintText.text = hints[Utils.Random.Next(hints.Count)].Text;

                // The text height is fitted first so the background, padded by 30 on each axis, is
                // sized from it, with its width capped at the text box width.
                hintText.rectTransform.sizeDelta = new Vector2(hintText.rectTransform.sizeDelta.x, hintText.preferredHeight);

                hintBackground.sizeDelta = new Vector2(Mathf.Min(hintText.rectTransform.sizeDelta.x, hintText.preferredWidth) + 30, hintText.rectTransform.sizeDelta.y + 30);
            } else {
                hintText.gameObject.SetActive(false);
                hintBackground.gameObject.SetActive(false);
            }
        }

        if (continueText != null) {
            Utils.SetAlpha(continueText, 0);
            
            continueTicks = 0;
            
            continueText.text = Strings.Dialogs_Loading.ClickToContinue;
        }
    }

    protected override void Update() {
        base.Update();

        if (canvas == null) {
            switch (mode) {
                case 0:
                    // With nothing requested, it loads saved game data and picks build index 3 for
                    // a new game or 2 otherwise. A requested index is cleared so later LoadScene
                    // calls are accepted again.
                    if  (loadScene < 0) {
                        Game.Load();

                        if  (Game.IsNewGame) {
                            loadingProgress = SceneManager.LoadSceneAsync(3);
                        } else {
                            loadingProgress = SceneManager.LoadSceneAsync(2);
                        }
                    } else {
                        loadingProgress = SceneManager.LoadSceneAsync(loadScene);

                        loadScene = -1;
                    }

                    // Holds the new scene inactive so the fades below can finish before it
                    // replaces this one.
                    loadingProgress.allowSceneActivation = false;

                    Utils.SetAlpha(black, 1);
                mode++;

                    // Removes destroyed dialogs from the shared list, stepping i back so the entry
                    // that shifts into the gap is not skipped.
                    for (int i = 0; i < Dialog.OpenDialogs.Count; i++) {
                        if  (Dialog.OpenDialogs[i] == null) {
                            Dialog.OpenDialogs.RemoveAt(i);
                            i--;
                        }
                    }
                    break;
                case 1:
                    Utils.DecraseAlpha(black, 0.5f, Time.deltaTime);

                    // Unity's async progress stops at 0.9 while activation is held back, so
                    // dividing by 0.9 lets the bar reach full.
                    float progress = Mathf.Min(1, loadingProgress.progress / 0.9f);

                    UpdateProgressBar(progress);

                    if (progress >= 1 && Utils.GetAlpha(black) == 0) {
                        mode++;
                    }
                    break;
                case 2:
                    Utils.IncraseAlpha(black, 0.5f, Time.deltaTime);

                    if  (black.color.a == 1) {
                        mode++;
                    }
                    break;
                case 3:
                    loadingProgress.allowSceneActivation = true;

                    mode++;
                    break;
            }
        } else {
            // Progress advances at a quarter unit per second, so the bar fills in four seconds,
            // and pauses while ShowAd is true.
            if  (!showAd) {
                loadingTicks += Time.deltaTime / 4;
            }

            UpdateProgressBar(Mathf.Min(1, loadingTicks));

            if  (loadingTicks < 1) {
                canvas.alpha = Mathf.Min(1, canvas.alpha + Time.deltaTime / 0.35f);

                // The ad starts once, when the fade-in completes while still in mode 0. Its
                // callback clears showAd.
                if (canvas.alpha == 1 && mode == 0) {
                    Game.Advertisement.PlayVideo(() => {
                        showAd = false;
                    });

                    mode = 1;
                }
            } else {
                if  (continueText != null) {
                    Utils.SetAlpha(continueText, Utils.Serp2(0, 1, continueTicks * 2));

                    continueTicks += Time.deltaTime;
                }

                // A key press, or having no continue text, moves mode to 2. Nothing in this branch
                // moves mode from 2 to 3; that takes the Mode setter.
                if (mode == 1) {
                    if (continueText == null || Input.anyKey) {
                        mode = 2;
                    }
                }

                if (mode == 3) {
                    canvas.alpha = Mathf.Max(0, canvas.alpha - Time.deltaTime / 0.35f);

                    if (canvas.alpha == 0) {
                        gameObject.SetActive(false);

                        mode = 4;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spreads progress across the bar images, e.g. four bars at 0.6 give 2.4, so bars 0 and 1 are
    /// opaque, bar 2 is at 0.4 and bar 3 is hidden.
    /// </summary>
    void UpdateProgressBar(float progress) {
        progress = Mathf.Max(0, Mathf.Min(1, progress)) * bars.Length;

        for (int i = 0; i < bars.Length; i++) {
            if  (i <= progress) {
                Utils.SetAlpha(bars[i], Mathf.Min(1, progress - i));
            } else {
                Utils.SetAlpha(bars[i], 0);
            }
        }
    }

    /// <summary>
    /// -1 means no scene is pending.
    /// </summary>
    static int loadScene = -1;

    [SerializeField]
    Transform progressBar;
    
    [SerializeField]
    Text text;
    [SerializeField]
    Text hintText;
    [SerializeField]
    Text continueText;
    [SerializeField]
    RectTransform hintBackground;
    
    [SerializeField]
    Image black;

    AsyncOperation loadingProgress;

    Image[] bars;

    int mode;

    CanvasGroup canvas;
    float loadingTicks;

    float continueTicks;

    /// <summary>
    /// The overlay's modes: fading in, shown until a key is pressed, and fading out once set to
    /// Hide.
    /// </summary>
    public enum ModeEnum { None, Show, Hide = 3 }

    public ModeEnum Mode {
        get {
            return (ModeEnum)mode;
        }
        set {
            mode = (int)value;
        }
    }

    public string Text {
        get {
            if (text != null) {
                return text.text;
            }

            return string.Empty;
        }
        set {
            if (text != null) {
                text.text = value;
            }
        }
    }

    public int Complexity {
        get {
            return complexity;
        }
        set {
            complexity = value;
        }
    }

    int complexity = 1;

    public bool ShowAd {
        get {
            return showAd;
        }
        set {
            showAd = value;
        }
    }

    bool showAd;
}

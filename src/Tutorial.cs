/*
 * Drives a full-screen tutorial overlay whose CanvasGroup and root Image control its visibility
 * and input. Setting PointPosition moves a highlight hole, resizes the top, bottom, left and right
 * panels so they cover everything but the hole, and moves a particle effect onto it. Other
 * properties toggle the arrows, text window and portrait. When the overlay is locked, releasing
 * the pointer over it flags completion, which LateUpdate passes on to the tutorial system once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial : GameBehaviour, IPointerDownHandler, IPointerUpHandler {
    [SerializeField]
    private RectTransform top;
    [SerializeField]
    private RectTransform bottom;
    [SerializeField]
    private RectTransform leftMiddle;
    [SerializeField]
    private RectTransform rightMiddle;
    [SerializeField]
    private RectTransform point;
    [SerializeField]
    private ParticleSystem particles;
    [SerializeField]
    private Button close;
    [SerializeField]
    private Text text;
    [SerializeField]
    private RectTransform arrows;
    [SerializeField]
    private Image arrowImage;
    [SerializeField]
    private Image arrowFlatImage;
    [SerializeField]
    private CanvasGroup arrowGroup;
    [SerializeField]
    private RectTransform window;
    [SerializeField]
    private Image portrait;

    /// <summary>
    /// The root Image; its raycastTarget acts as the lock, letting the overlay itself catch pointer
    /// releases.
    /// </summary>
    private Image lockImage;

    private CanvasGroup canvas;
    private RectTransform rect;

    /// <summary>
    /// Set by the pointer handler and cleared in LateUpdate, so completion runs once per release,
    /// after the frame's updates rather than inside event dispatch.
    /// </summary>
    private bool complateTutorial;

    public Tutorial() {

    }

    protected override void Awake() {
        base.Awake();

        canvas = GetComponent<CanvasGroup>();
        rect = GetComponent<RectTransform>();
        lockImage = GetComponent<Image>();

        close.onClick.AddListener(OnClose);

        // Starts invisible; raycast blocking is left to IsActive.
        Alpha = 0.0f;
    }
    private void OnClose() {
        Game.GUI.TutorialCancelDialog.Open();
    }
    /// <summary>
    /// Kept empty on purpose: the event system only sends pointer-up to an object that handled the
    /// pointer-down.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
    }
    public void OnPointerUp(PointerEventData eventData) {
        if (IsLock) {
            complateTutorial = true;
        }
    }
    private void LateUpdate() {
        if (complateTutorial) {
            complateTutorial = false;
            Game.TutorialSystem.ComplateTutorial();
        }
    }

    public float Alpha {
        get { return canvas.alpha; }
        set { canvas.alpha = value; }
    }
    public bool IsActive {
        get { return canvas.blocksRaycasts; }
        set { canvas.blocksRaycasts = value; }
    }

    public bool IsLock {
        get { return lockImage.raycastTarget; }
        set { lockImage.raycastTarget = value; }
    }

    public bool IsShowArrow {
        get { return arrowGroup.alpha > 0; }
        set { if (value) arrowGroup.alpha = 1; else arrowGroup.alpha = 0; }
    }
    public bool IsArrowFlat {
        get { return arrowFlatImage.color.a > 0; }
        // Exactly one of the two arrow images is visible at a time.
        set { if (value) { Utils.SetAlpha(arrowFlatImage, 1); Utils.SetAlpha(arrowImage, 0); } else { Utils.SetAlpha(arrowFlatImage, 0); Utils.SetAlpha(arrowImage, 1); } }
    }

    public bool IsShowParticles {
        get { return particles.isPlaying; }
        // Play(true) also starts child systems; stopping with StopEmitting lets live particles
        // finish instead of clearing them.
        set { if (value) { if (!particles.isPlaying) particles.Play(true); } else particles.Stop(true, ParticleSystemStopBehavior.StopEmitting); }
    }

    public Vector2 ArrowPosition {
        get { return arrows.anchoredPosition; }
        set { arrows.anchoredPosition = value; }
    }
    public float ArrowAngle {
        get { return arrows.localEulerAngles.z; }
        set { arrows.localEulerAngles = new Vector3(0, 0, value); }
    }

    public Vector2 WindowPosition {
        get { return window.anchoredPosition; }
        set { window.anchoredPosition = value; }
    }
    public Vector2 WindowSize {
        // Multiplies by localScale because the rect size alone ignores scaling.
        get { return new Vector2(window.rect.size.x * window.localScale.x, window.rect.size.y * window.localScale.y); }
    }
    public Vector2 ScreenSize {
        get { return rect.rect.size; }
    }

    public Vector2 PointPosition {
        get { return point.anchoredPosition; }
        set {
            point.anchoredPosition = value;
            // Offsets are measured from the overlay centre. Example: a 1920x1080 screen with a
            // 200x200 point at (100, 50) gives top 540-50-100 = 390, bottom 540+50-100 = 490, left
            // 960+100-100 = 960 and right 960-100-100 = 760, so 390+200+490 = 1080 and 960+200+760
            // = 1920 cover the screen around the hole.
            Vector2 middle = ScreenSize * 0.5f;
            top.sizeDelta = new Vector2(top.sizeDelta.x, middle.y - value.y - point.sizeDelta.y * 0.5f);
            bottom.sizeDelta = new Vector2(bottom.sizeDelta.x, middle.y + value.y - point.sizeDelta.y * 0.5f);
            leftMiddle.anchoredPosition = new Vector2(0, value.y);
            leftMiddle.sizeDelta = new Vector2(middle.x + value.x - point.sizeDelta.x * 0.5f, point.sizeDelta.y);
            rightMiddle.anchoredPosition = new Vector2(0, value.y);
            rightMiddle.sizeDelta = new Vector2(middle.x - value.x - point.sizeDelta.x * 0.5f, point.sizeDelta.y);
            // transform.position is in world space, so the main camera's x and y are added while
            // the particles keep their own z.
            particles.transform.position = new Vector3(value.x, value.y, particles.transform.position.z) + new Vector3(Game.MainCamera.transform.position.x, Game.MainCamera.transform.position.y, 0);
        }
    }

    public Vector2 PointScale {
        // A scale of 1 gives a 200x200 highlight.
        get { return point.sizeDelta / 200; }
        set { point.sizeDelta = value * 200; }
    }

    public string Text {
        get { return text.text; }
        set { text.text = value; }
    }

    public Sprite Portrait {
        get { return portrait.sprite; }
        set {
            // A null sprite hides the portrait through its alpha rather than by disabling it.
            if (value == null) {
                Utils.SetAlpha(portrait, 0);
            } else {
                Utils.SetAlpha(portrait, 1);
            }
            portrait.sprite = value;
        }
    }
}

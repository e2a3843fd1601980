// Stand-in for Unity's UnityEngine.UI widgets (Image, Text, Button, Slider, Dropdown, ...): components
// that hold their values and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;
        Material mat;
        /// <summary>Unity's default UI material until one is set.</summary>
        public Material material { get { return mat ?? (mat = new Material(Shader.Find("UI/Default"))); } set { mat = value; } }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;

        // No font is loaded: a glyph is taken as half the font size wide and a line as 1.15 sizes tall.
        float LineWidth(string line) { return line.Length * fontSize * 0.5f; }
        public float preferredWidth
        {
            get { float w = 0; foreach (var l in (text ?? "").Split('\n')) w = Math.Max(w, LineWidth(l)); return w; }
        }
        public float preferredHeight
        {
            get
            {
                // Unity wraps at word breaks by font metrics; here each line takes its estimated
                // width divided by the rect width, rounded up: 30 glyphs at size 14 make 210, a
                // 100-wide box gives 3 rows.
                float box = rectTransform != null ? rectTransform.rect.width : 0f;
                int lines = 0;
                foreach (var l in (text ?? "").Split('\n'))
                    lines += box > 0 ? Math.Max(1, (int)Math.Ceiling(LineWidth(l) / box)) : 1;
                return lines * fontSize * 1.15f;
            }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public Transition transition { get; set; } = Transition.ColorTint;
        public bool interactable { get; set; } = true;
        public Image image { get; set; }
        void Awake() { if (image == null) image = GetComponent<Image>(); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; } = new UnityEvent();
        /// <summary>
        /// Unity also needs the left button and lets a parent CanvasGroup turn interaction off;
        /// here only the button's own flag and its being active count.
        /// </summary>
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        float current;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        public float value
        {
            get { return current; }
            // Unity clamps the value to minValue..maxValue, 0 to 1 by default; this slider has no
            // range, so 5 stays 5.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        int current;
        public List<OptionData> options { get; } = new List<OptionData>();
        public int value
        {
            get { return current; }
            // Unity ignores a set at play time when there are no options and raises onValueChanged
            // on a change; here the value is then kept as given and no event is raised.
            set { current = options.Count == 0 ? value : Mathf.Clamp(value, 0, options.Count - 1); }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
        public void ActivateInputField() { }
    }

    public class ScrollRect : MonoBehaviour
    {
        public void StopMovement() { }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public int constraintCount { get; set; } = 2;
    }

    public class Shadow : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }
    public class Outline : Shadow { }

    public class CanvasScaler : MonoBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100;
    }

    public class GraphicRaycaster : MonoBehaviour
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
    }
}

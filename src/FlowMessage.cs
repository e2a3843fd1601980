/*
 * Shows a floating message whose text is drawn by several TextMesh children, with an optional icon
 * placed beside it. OnReset restarts the clock, clears the callback and colours, then draws one
 * frame at once. Each Update then takes the time since the reset through three phases: 0.35 s
 * growing and fading in, 2 s holding, and 0.35 s fading out while swelling slightly. Over the
 * whole 2.7 s the body rises by height plus the offset in y. When the time runs out, UnlinkAction
 * is called and the object deactivates itself. AddY raises the target of that offset so that
 * stacked messages move up.
 */
using System;
using UnityEngine;

public class FlowMessage : DynamicBehaviour
{
    // [FIELDS]

    private float           height              = 50.0f;
    /// <summary>
    /// Set to Time.time by OnReset; every phase in Update is measured from it.
    /// </summary>
    private float           timeBegin;
    private Transform       body;
    /// <summary>
    /// The first entry gets Color and the rest get StrokeColor; Text, FontSize and Height read only
    /// the first entry.
    /// </summary>
    private TextMesh[]      text;
    private MeshRenderer    textRenderer;
    private float           iconScale           = 1.0f;
    /// <summary>
    /// Vertical offset added to the rise; AddY raises its end value.
    /// </summary>
    private FloatValue      y;

    [SerializeField]
    private Transform       textGroup;

    [SerializeField]
    private SpriteRenderer  icon;

    // [PROPERTIES]
    public Action<FlowMessage> UnlinkAction
    {
        // Called with this message when the animation ends, just before deactivation. OnReset
        // clears it, so it must be assigned after each reset.
        get;
        set;
    }

    public Color Color
    {
        get;
        set;
    }

    public Color StrokeColor
    {
        get;
        set;
    }

    // VIRTUAL METHODS

    protected override void Awake()
    {
        base.Awake();
        
        // The animation scales and moves this first child, so the root stays where the owner
        // placed it.
        body = this.transform.GetChild(0);

        text = body.GetComponentsInChildren<TextMesh>();
        textRenderer = text[0].GetComponent<MeshRenderer>();

        foreach (var textMesh in text)
            textMesh.GetComponent<MeshRenderer>().sortingLayerName = "Messages";
    }

    // OVERRIDE METHODS

    protected override void OnReset()
    {
        base.OnReset();

        UnlinkAction = null;
        
        // A new value on each reset, so offsets added by AddY before the reset are dropped.
        y = new FloatValue(0, 0.35f, Utils.Serp2);

        timeBegin = Time.time;

        Color = Color.white;
        StrokeColor = Color.black;

        // Draws the start of the fade-in at once, so stale values from the last use never show.
        Update();
    }

    // METHODS

    public void AddY(float value)
    {
        y.EndValue += value;
    }

    public void BeginY(float value)
    {

    }

    public string Text
    {
        get { return text[0].text; }
        set
        {
            foreach (var textMesh in text)
                textMesh.text = value;

            UpdateLayout();
        }
    }

    public int FontSize
    {
        get { return text[0].fontSize; }
        set
        {
            foreach (var textMesh in text)
            {
                textMesh.fontSize = value;
                textMesh.characterSize = 6.6666f;
            }
        }
    }

    public float Height
    {
        // World-space bounds of the fill text, so the current animated scale is included.
        get { return textRenderer.bounds.size.y; }
    }

    public Sprite Icon
    {
        get { return icon.sprite; }
        set
        {
            icon.sprite = value;

            UpdateLayout();
        }
    }

    public float IconScale
    {
        get { return iconScale; }
        set
        {
            iconScale = value;

            UpdateLayout();
        }
    }

    private void UpdateLayout()
    {
        if (icon.sprite == null)
        {
            textGroup.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            icon.transform.localScale = new Vector3(iconScale * 0.5f, iconScale * 0.5f, iconScale * 0.5f);

            float   textSizeX   = textRenderer.bounds.size.x;
            float   iconSizeX   = icon.bounds.size.x;
            float   gap         = 6;

            // With text 100, icon 20 and gap 6: the full width is 126, the text centre is -16
            // (spanning -66..34) and the icon centre is 50 (spanning 40..60), leaving the 6-unit
            // gap between them.
            float   fullSizeX   = textSizeX + iconSizeX + gap;

            textGroup.localPosition = new Vector3(-fullSizeX * 0.5f + textSizeX * 0.5f - gap * 0.5f,
                                                    textGroup.localPosition.y,
                                                    textGroup.localPosition.z);

            icon.transform.localPosition = new Vector3(-fullSizeX * 0.5f + textSizeX + iconSizeX * 0.5f + gap * 0.5f,
                                                        icon.transform.localPosition.y,
                                                        icon.transform.localPosition.z);
        }
    }

	// Update is called once per frame
	protected override void Update()
    {
        base.Update();

        float   BEGIN_TIME = 0.35f;
        float   MID_TIME = 2.0f;
        float   END_TIME = 0.35f;

        // 2.7 s in total; the rise below is eased over this whole span.
        float   fulltime = BEGIN_TIME + MID_TIME + END_TIME;

        float   time = Time.time - timeBegin;

        if (time < fulltime)
        {
            float   alpha   = 1.0f;
            float   scale   = 1.0f;

            if (time < BEGIN_TIME)
            {
                float   t = time / BEGIN_TIME;
                
                alpha = Utils.Serp(t);
                // The body grows from 0.75 to 1 while the alpha rises.
                scale = Utils.Serp(0.75f, 1.0f, t);
            }
            else if (time < BEGIN_TIME + MID_TIME)
            {
        
            }
            else if (time < BEGIN_TIME + MID_TIME + END_TIME)
            {
                // t runs from 0 to 1 across the last 0.35 s, while the scale swells from 1 toward
                // 1.15.
                float   t = (time - BEGIN_TIME - MID_TIME) / END_TIME;
                
                alpha = 1.0f - Utils.SerpInv(t);
                scale = Utils.SerpInv(1.0f, 1.15f, t);
            }

            body.localScale = new Vector3(scale, scale, scale);
            body.localPosition = new Vector3(0, y.Value + Utils.Serp(time / fulltime) * height, 0);

            // The alpha multiplies the colour's own alpha, so a translucent Color stays
            // translucent.
            text[0].color = new Color(Color.r, Color.g, Color.b, Color.a * alpha);

            for (int i = 1; i < text.Length; i++)
                text[i].color = new Color(StrokeColor.r, StrokeColor.g, StrokeColor.b, StrokeColor.a * alpha);

            if (icon != null)
                icon.SetAlpha(alpha);
        }
        else
        {
            // Deactivating the object stops further Updates, so this branch runs once per reset.
            if (UnlinkAction != null)
                UnlinkAction(this);

            gameObject.SetActive(false);
        }
	}
}

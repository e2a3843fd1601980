/*
 * Draws a bar whose width is a fraction of its starting width, with a "value/maximum" label or a
 * maximum label. SetValues stores value, maximum and fill fraction in three FloatValue fields, and
 * Update reads their current values each frame to size the bar and set the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : GameBehaviour
{
    [SerializeField]
    private Text            text;

    private RectTransform   bar;
    private Image           image;
    private FloatValue      value;
    private FloatValue      maximum;
    private FloatValue      pos;
    private float           barLength;

    protected override void Awake()
    {
        base.Awake();

        value   = new FloatValue(0f, 1f, Utils.Serp2);
        maximum = new FloatValue(100f, 1f, Utils.Serp2);
        pos     = new FloatValue(0f, 1f, Utils.Serp2);
        bar     = GetComponent<RectTransform>();
        image   = GetComponent<Image>();
        // The width at Awake is the full length; pos 0.5 on a 200-wide bar gives 100.
        barLength = bar.sizeDelta.x;
    }
    protected override void Update()
    {
        base.Update();

        // A negative target maximum switches to the maximum text; casts truncate, so 12.7 shows as
        // 12.
        if(text != null)
        {
            if(maximum.EndValue < 0f)
                text.text = Strings.Dialogs_HeroDialog.Maximum;
            else
                text.text = ((int)value.Value).ToString() + "/" + ((int)maximum.Value).ToString();
        }
        bar.sizeDelta = new Vector2(barLength * pos.Value, bar.sizeDelta.y);
    }

    public void         SetValues(int value , int maximum , bool softText , bool softBar)
    {
        // Clamped first: SetValues(150, 100, …) gives pos 1 and text 100/100.
        if(value > maximum)
            value = maximum;
        float newPos = (float)value / (float)maximum;

        // The soft flags pick EndValue, otherwise BeginValue; text and bar choose independently.
        if(softText)
        {
            this.value.EndValue = value;
            this.maximum.EndValue = maximum;
        }
        else
        {
            this.value.BeginValue = value;
            this.maximum.BeginValue = maximum;
        }
        if(softBar)
            pos.EndValue = newPos;
        else
            pos.BeginValue = newPos;
    }
    public float        Alpha
    {
        get
        {
            return image.color.a;
        }
        set
        {
            Utils.SetAlpha(image, value);
            if(text != null)
                Utils.SetAlpha(text, value);
        }
    }
    /// <summary>
    /// Both report the truncated EndValue.
    /// </summary>
    public int          Value
    { get { return (int)value.EndValue; } }
    public int          Maximum
    { get { return (int)maximum.EndValue; } }
}

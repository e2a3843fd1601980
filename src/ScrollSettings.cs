/*
 * Extends item settings for scrolls with three localized descriptions, a colour, a sprite, an
 * attack effect template and a minimum level that defaults to 1. As an ItemSettings, a scroll also
 * carries prices, rarities and transforms.
 */
using I2.Loc;
using UnityEngine;

public class ScrollSettings : ItemSettings
{
    public enum ColorType
    {
        Red,
        Blue,
        Purple,
        Green,
        Brown,
        Crimson,
        BluePurple,
        RedBottle,
        BrireraRed,
        BrireraYellow,
        BrireraBlue,
        BrireraGreen,
    }

    public LocalizedString Description;
    public LocalizedString UseDescription;
    public LocalizedString ItemDescription;
    public ColorType Color;
    public Sprite Sprite;
    public AttackEffect EffectTemplate;

    public int MinimumLevel = 1;
}

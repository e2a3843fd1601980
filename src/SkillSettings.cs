/*
 * Skill asset with localized texts, a visual effect tuned separately for the item and hero
 * dialogs, and a Points value that grows with the hero's magic stats.
 */
using I2.Loc;
using UnityEngine;

public class SkillSettings : BaseSettings
{
  [System.Serializable]
  public class EffectSettings
  {
    public bool IsAdditive;
    public bool IsLimitVelocity;
    public float Emission = 1;
    public float Alpha = 1;
    public float Scale = 1;
    public bool ZBufferOn = true;
  }

  public LocalizedString Name;

  public LocalizedString Description;

  public PSMeshRendererUpdater Effect;

  public EffectSettings ItemDialogEffectSettings;

  public EffectSettings HeroDialogEffectSettings;

  public int BaseValue = 1;

  public int Step = 1;

  public int Points { get{
      // Compared by reference with the named Skills entries: Fire, Ice and Storm add FireMagic,
      // IceMagic and LightningMagic, and every other skill, amulet skills included, returns
      // BaseValue alone. Example: Fire with BaseValue 1 and FireMagic 2 gives 3.
      if (this == Game.Settings.Skills.Fire)
        return BaseValue + Game.Model.CurrentHero.FireMagic;
      else if  (this == Game.Settings.Skills.Ice)
        return BaseValue + Game.Model.CurrentHero.IceMagic;
      else if (this == Game.Settings.Skills.Storm)
        return BaseValue + Game.Model.CurrentHero.LightningMagic;
      else
        return BaseValue;
    }}

}

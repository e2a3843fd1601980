/*
 * Gives the player unit its stats from the current hero instead of its own fields. Attack, Health
 * and HealthMaximum read straight through to Game.Model.CurrentHero. Health writes go back there
 * as well. WeaponSettings chooses the bow for the archer settings and the sword otherwise.
 */
using UnityEngine;

[System.Serializable]
public class PlayerModel : UnitModel
{
    #region Constructors

    public PlayerModel() : base(Game.Model.CurrentHero.HeroSettings, false, true)
    {
    }
    #endregion

    #region Properties

    public override int Attack
    {
        get { return Game.Model.CurrentHero.Attack; }
    }

    public override int Health
    {
        get { return Game.Model.CurrentHero.Health; }
        set
        {
            // In god mode the written value is ignored and health is reset to the hero's maximum,
            // so damage never lowers it.
            if (Game.IsGodMode)
            {
                Game.Model.CurrentHero.Health = Game.Model.CurrentHero.HealthMaximum;
            }
            else
            {
                Game.Model.CurrentHero.Health = value;
            }
        }
    }

    public override int HealthMaximum
    {
        get { return Game.Model.CurrentHero.HealthMaximum; }
        set { throw new System.Exception(); }
    }

    public override bool IsPlayer
    {
        get { return true; }
    }

    public ItemSettings WeaponSettings
    {
        get { return this.UnitSettings == Game.Settings.Archer ? Game.Settings.Items.Bow : Game.Settings.Items.Sword; }
    }


    public bool HasWeapon()
    {
        foreach (var ih in Game.Model.CurrentHero.HeroItems)
        {
            // Only a sword or bow with Strength above zero counts. A worn-out one at 0 does not,
            // and no items gives false.
            if (ih.ItemSettings == Game.Settings.Items.Sword || ih.ItemSettings == Game.Settings.Items.Bow)
            {
                if (ih.Strength > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion
}

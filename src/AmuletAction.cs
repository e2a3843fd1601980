/*
 * Base behaviour for amulets: Begin does nothing, with no effect template, a (1, 0) attack and
 * IsFire false by default.
 */
using UnityEngine;

public class AmuletAction : GameBehaviour
{
    public virtual void Begin()
    {
    }


    public virtual AttackEffect GetEffectTemplate()
    {
        return null;
    }

    public virtual AttackAttributes GetAttack()
    {
        return new AttackAttributes(1, 0);
    }

    public virtual bool IsFire
    {
        get
        {
            return false;
        }
    }
}

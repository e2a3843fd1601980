/*
 * Shows the hero's equipped weapons on models mounted under bones, and sets the whole model's
 * alpha through its materials. Refresh finds a HeroModel (the current hero, or the one with the
 * given HeroSettings) and runs UpdateBone for the sword, shield and bow bones in turn. Alpha works
 * only on the renderers cached in Awake.
 */
using UnityEngine;

public class PlayerView : GameBehaviour
{
    [SerializeField]
    private Transform swordBone;
    [SerializeField]
    private Transform shieldBone;
    [SerializeField]
    private Transform bowBone;
    /// <summary>
    /// Collected once in Awake from all child skinned mesh renderers, so renderers added later are
    /// not touched by Alpha.
    /// </summary>
    private SkinnedMeshRenderer[] meshes;
    private float alpha = 1f;

    protected override void Awake()
    {
        base.Awake();

        meshes = GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    /// <summary>
    /// Only the first hero item whose settings match the type decides the result: the loop stops at
    /// that item even when its strength is zero or less, and later matches are not checked. A null
    /// bone is skipped.
    /// </summary>
    private void UpdateBone(Transform bone, ItemSettings type, HeroModel heroModel)
    {
        if (bone != null)
        {
            ItemModel item = null;
            foreach (ItemModel model in heroModel.HeroItems)
            {
                if (model.ItemSettings == type)
                {
                    if (model.Strength > 0)
                    {
                        item = model;
                    }
                    break;
                }
            }
            // With a usable item every child model is shown and the first child's transform goes
            // through Utils.ClearChildren; without one every child is hidden.
            for (int i = 0; i < bone.childCount; i++)
            {
                GameObject model = bone.GetChild(i).gameObject;
                if (item != null)
                {
                    model.SetActive(true);
                    if (i == 0)
                    {
                        Utils.ClearChildren(model.transform);
                    }
                }
                else
                {
                    model.SetActive(false);
                }
            }
        }
    }

    public void Refresh(HeroModel heroModel)
    {
        UpdateBone(swordBone, Game.Settings.Items.Sword, heroModel);
        UpdateBone(shieldBone, Game.Settings.Items.Shield, heroModel);
        UpdateBone(bowBone, Game.Settings.Items.Bow, heroModel);
    }

    /// <summary>
    /// If no hero has these settings, nothing is refreshed.
    /// </summary>
    public void Refresh(HeroSettings settings)
    {
        foreach (HeroModel heroModel in Game.Model.Heroes)
        {
            if (heroModel.HeroSettings == settings)
            {
                Refresh(heroModel);
                break;
            }
        }
    }

    public void Refresh()
    {
        Refresh(Game.Model.CurrentHero);
    }

    protected override void Update()
    {
        base.Update();
    }

    public float Alpha
    {
        get { return alpha; }
        set
        {
            alpha = value;
            foreach (SkinnedMeshRenderer mesh in meshes)
            {
                // Renderer.materials gives this renderer its own material instances, so shared
                // material assets keep their color; only the alpha channel is replaced and RGB is
                // kept.
                foreach (Material material in mesh.materials)
                {
                    material.color = new Color(material.color.r, material.color.g, material.color.b, alpha);
                }
            }
        }

    }
}

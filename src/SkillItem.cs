/*
 * Fades one skill indicator image toward visible or hidden according to IsActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillItem : GameBehaviour
{
    private Image image;
    public bool IsActive;
    private bool firstUpdate = true;

    protected override void Awake()
    {
        base.Awake();
        image = GetComponent<Image>();
    }

    protected override void Update()
    {
        base.Update();
        // The first frame jumps straight to the target alpha so indicators do not fade in when the
        // panel first appears.
        if (firstUpdate)
        {
            image.color = new UnityEngine.Color(image.color.r, image.color.g, image.color.b, IsActive ? 1 : 0);
            firstUpdate = false;
        }
        else if (IsActive)
        {
            // Alpha changes by 2 per second, so a full fade takes 0.5 seconds.
            image.color = new UnityEngine.Color(image.color.r, image.color.g, image.color.b, Mathf.Min(image.color.a + Time.deltaTime * 2, 1));
        }
        else
        {
            image.color = new UnityEngine.Color(image.color.r, image.color.g, image.color.b, Mathf.Max(image.color.a - Time.deltaTime * 2, 0));
        }
    }
}

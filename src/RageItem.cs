/*
 * Toggles a fill image fully visible or fully transparent by changing only its alpha, keeping its
 * RGB, and remembers the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class RageItem : GameBehaviour
{
    #region Properties
    [SerializeField]
    private Image fill;
    private bool isFilled;

    public bool IsFilled
    {
        get { return isFilled; }
        set
        {
            isFilled = value;
            if (isFilled)
            {
                fill.color = new UnityEngine.Color(fill.color.r, fill.color.g, fill.color.b, 1);
            }
            else
            {
                fill.color = new UnityEngine.Color(fill.color.r, fill.color.g, fill.color.b, 0);
            }
        }
    }
    #endregion
}

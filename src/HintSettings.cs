/*
 * Defines a hint as a localized text, returned as a plain string on each read, with a minimum and
 * maximum complexity that default to 1 and 100.
 */
using I2.Loc;
using UnityEngine;

public class HintSettings : BaseSettings
{
    [SerializeField]
    private LocalizedString text;

    [SerializeField]
    private int minComplexity = 1;

    [SerializeField]
    private int maxComplexity = 100;

    public string Text
    {
        get { return text.ToString(); }
    }

    public int MinComplexity
    {
        get { return minComplexity; }
    }

    public int MaxComplexity
    {
        get { return maxComplexity; }
    }
}

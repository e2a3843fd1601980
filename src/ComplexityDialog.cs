/*
 * Lets the player pick one of three difficulty levels with check boxes that act as a radio group.
 * Apply stores the choice in the static Complexity field and closes the dialog. Each opening
 * resets the selection to the middle box.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComplexityDialog : Dialog
{
    [SerializeField]
    private CheckBox checkBox1;
    [SerializeField]
    private CheckBox checkBox2;
    [SerializeField]
    private CheckBox checkBox3;
    [SerializeField]
    private Button applyButton;

    /// <summary>
    /// Static, so the chosen value (1, 2 or 3, default 2) outlives the dialog instance.
    /// </summary>
    public static int Complexity = 2;

    protected override void Awake()
    {
        base.Awake();

        checkBox1.GetComponent<Button>().onClick.AddListener(OnClick1);
        checkBox2.GetComponent<Button>().onClick.AddListener(OnClick2);
        checkBox3.GetComponent<Button>().onClick.AddListener(OnClick3);

        applyButton.onClick.AddListener(OnApply);
    }

    protected override void OnOpening()
    {
        base.OnOpening();

        checkBox1.IsChecked = false;
        checkBox2.IsChecked = true;
        checkBox3.IsChecked = false;
    }

    private void OnClick1()
    {
        checkBox1.IsChecked = true;
        checkBox2.IsChecked = false;
        checkBox3.IsChecked = false;
    }

    private void OnClick2()
    {
        checkBox1.IsChecked = false;
        checkBox2.IsChecked = true;
        checkBox3.IsChecked = false;
    }

    private void OnClick3()
    {
        checkBox1.IsChecked = false;
        checkBox2.IsChecked = false;
        checkBox3.IsChecked = true;
    }

    /// <summary>
    /// Maps the checked box to 1, 2 or 3. The click handlers keep exactly one box checked.
    /// </summary>
    private void OnApply()
    {
        if (checkBox1.IsChecked)
        {
            Complexity = 1;
        }
        else if (checkBox2.IsChecked)
        {
            Complexity = 2;
        }
        if (checkBox3.IsChecked)
        {
            Complexity = 3;
        }
        Close();
    }
}

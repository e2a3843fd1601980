/*
 * Asks the player to confirm switching tutorials off. One button clears the model's master switch,
 * reports the cancellation to analytics and closes the dialog; the other only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialCancelDialog : Dialog
{
    [SerializeField]
    private Button turnOff;
    [SerializeField]
    private Button cancel;

    public TutorialCancelDialog()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        turnOff.onClick.AddListener(OnTurnOff);
        cancel.onClick.AddListener(Close);
    }

    private void OnTurnOff()
    {
        Game.Model.Tutorial.IsShowTutorials = false;
        Game.Analytics.CancelTutorial();
        Close();
    }

    /// <summary>
    /// Escape does not close this dialog.
    /// </summary>
    public override bool IsEscapeClose
    {
        get
        {
            return false;
        }
    }
}

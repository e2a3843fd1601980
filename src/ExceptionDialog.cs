/*
 * Error dialog that shows a message and a button that reloads the game. Escape does not close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExceptionDialog : Dialog
{

    [SerializeField]
    private Text text;
    [SerializeField]
    private Button reloadButton;

    protected override void Awake()
    {
        base.Awake();

        reloadButton.onClick.AddListener(OnReloadClick);
    }

    private void OnReloadClick()
    {
        Game.Reload();
    }

    public string Text
    {
        get
        {
            return text.text;
        }
        set
        {
            text.text = value;
        }
    }

    public override bool IsEscapeClose
    {
        get
        {
            return false;
        }
    }
}

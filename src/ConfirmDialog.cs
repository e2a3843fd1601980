/*
 * Yes/no prompt with a settable message and button captions. Yes runs OnYes and marks the dialog
 * so that OnNo is skipped. Any other way of closing, including the No button, runs OnNo once the
 * fade-out ends. Escape does not close it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ConfirmDialog : Dialog
{

    [SerializeField]
    private Text text;
    [SerializeField]
    private Button yes;
    private Text yesText;
    [SerializeField]
    private Button no;
    private Text noText;

    /// <summary>
    /// Set on every opening and cleared only by Yes.
    /// </summary>
    private bool callNo;

    public Action OnYes { get; set; }
    public Action OnNo { get; set; }

    protected override void Awake()
    {
        base.Awake();

        yes.onClick.AddListener(OnYesClick);
        no.onClick.AddListener(OnNoClick);

        yesText = yes.GetComponentInChildren<Text>();
        noText = no.GetComponentInChildren<Text>();
    }

    protected override void OnOpening()
    {
        base.OnOpening();

        callNo = true;
    }

    /// <summary>
    /// Runs after the fade-out finishes, not at the moment Close is called.
    /// </summary>
    protected override void OnClosed()
    {
        base.OnClosed();

        if (callNo && OnNo != null)
        {
            OnNo();
        }
    }

    private void OnYesClick()
    {
        if (OnYes != null)
        {
            OnYes();
        }
        callNo = false;
        Close();
    }

    private void OnNoClick()
    {
        Close();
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

    public string YesText
    {
        get
        {
            return yesText.text;
        }
        set
        {
            yesText.text = value;
        }
    }

    public string NoText
    {
        get
        {
            return noText.text;
        }
        set
        {
            noText.text = value;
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

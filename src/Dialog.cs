/*
 * Base for windows that fade in and out over 0.15 s and register in a shared list of open dialogs.
 * Non-static dialogs open as soon as they wake and are destroyed after fading out. Static dialogs
 * open only through Open and are deactivated when closed. Close starts the fade; OnClosed runs and
 * the list entry is removed only when alpha reaches 0.
 */
using System.Collections.Generic;
using UnityEngine;


public class Dialog : GameBehaviour
{

    [RuntimeStatic]
    private static List<Dialog> openDialogs = new List<Dialog>();
    private CanvasGroup canvas;
    /// <summary>
    /// True once fully closed; false while open or still fading out.
    /// </summary>
    private bool isClose;
    [SerializeField]
    private bool isStatic;
    private bool isOpen = true;

    public static void Initialize()
    {
        openDialogs = new List<Dialog>();
    }

    public static List<Dialog> OpenDialogs
    {
        get { return openDialogs; }
    }

    protected override void Awake()
    {
        base.Awake();

        canvas = GetComponent<CanvasGroup>();
        canvas.alpha = 0;
        canvas.blocksRaycasts = false;

        isOpen = false;
        isClose = true;

        if (!isStatic)
        {
            Open();
        }
    }

    /// <summary>
    /// Static dialogs that nothing opened before Start are deactivated.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        if (isStatic && !isOpen)
        {
            gameObject.SetActive(false);
        }
    }

    public bool IsOpen
    {
        get
        {
            return isOpen && !isClose;
        }
    }

    /// <summary>
    /// Ignored while the dialog is open or still fading out, so it cannot reopen until its fade-out
    /// completes.
    /// </summary>
    public void Open()
    {
        if (isOpen || !isClose)
        {
            return;
        }

        canvas.blocksRaycasts = true;
        isOpen = true;
        isClose = false;
        OpenDialogs.Add (this);
        gameObject.SetActive(true);
        
        OnOpening();
        OnOpened();
        
        // The sound plays only if an opening hook did not already close the dialog.
        if (isOpen && !isClose)
        {
            Game.Settings.Sound.GUI.WindowOpen.Play();
        }
    }

    protected virtual void OnOpening()
    {

    }

    protected virtual void OnOpened()
    {

    }

    protected virtual void OnClosing()
    {

    }

    protected virtual void OnClosed()
    {

    }

    public void Close()
    {
        if (!isOpen)
        {
            return;
        }

        OnClosing();
        
        isOpen = false;
        canvas.blocksRaycasts = false;

        if (!isOpen)
        {
            Game.Settings.Sound.GUI.WindowClose.Play();
        }
    }

    protected override void Update()
    {
        base.Update();

        if (isOpen)
        {
            canvas.alpha = Mathf.Min(1, canvas.alpha + Time.deltaTime / 0.15f);
        }
        else if (!isClose)
        {
            canvas.alpha = Mathf.Max(0, canvas.alpha - Time.deltaTime / 0.15f);
            if (canvas.alpha == 0)
            {
                // Once fully transparent, the dialog runs OnClosed, leaves the list, and is then
                // destroyed or deactivated.
                OnClosed();
                OpenDialogs.Remove(this);
                isClose = true;

                if (!isStatic)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

    public virtual bool IsEscapeClose
    {
        get
        {
            return true;
        }
    }

}

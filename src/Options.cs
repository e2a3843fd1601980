/*
 * Binds a settings dialog's controls to the game model. Start wires each control's change event to
 * a handler that writes straight into Game.Model or Game, and finds the current language in the
 * localization list. OnOpening copies model values into the controls, Update keeps the version
 * text and full-screen box current while open, and closing saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Options : Dialog
{
    /// <summary>
    /// Filled in Start from the localization manager; languageIndex points into it and stays -1
    /// until Start runs.
    /// </summary>
    private List<string>    languages = new List<string>();
    private int             languageIndex = -1;
    private Text            languageText;

    [SerializeField]
    private Slider          animationSpeedSlider;
    [SerializeField]
    private Slider          soundSlider;
    [SerializeField]
    private Slider          musicSlider;
    [SerializeField]
    private Button          languageButton;
    [SerializeField]
    private Button          codeButton;
    [SerializeField]
    private CheckBox        showTutorials;
    [SerializeField]
    private CheckBox        fullScreen;
    [SerializeField]
    private Text            version;
    [SerializeField]
    private Button          closeButton;

    // Protected
    // Event-related
    protected override void Start()
    {
        base.Start();

        languageText = languageButton.GetComponentInChildren<Text>();

        animationSpeedSlider.onValueChanged.AddListener(OnAnimationSpeedSliderValueChanged);
        soundSlider.onValueChanged.AddListener(OnSoundSliderValueChanged);
        musicSlider.onValueChanged.AddListener(OnMusicSliderValueChanged);
        showTutorials.onValueChanged += OnShowtutorialsValueChanged;
        fullScreen.onValueChanged += OnFullScreenValueChanged;
        languageButton.onClick.AddListener(OnLanguageClick);
        codeButton.onClick.AddListener(OnCodeClick);
        closeButton.onClick.AddListener(Close);

        languages = I2.Loc.LocalizationManager.GetAllLanguages(true);
        // Falls back to the first language when the model's language is not listed; the loop has
        // no break, so with duplicate names the last match wins.
        languageIndex = 0;
        for(int i = 0 ; i < languages.Count ; ++i)
        {
            if(languages[i] == Game.Model.Language)
                languageIndex = i;
        }
        // The button shows a localized name found under the "Languages/" key prefix, not the raw
        // language name.
        languageText.text = Strings.Get("Languages/" + languages[languageIndex]);
}
    protected override void OnOpening()
    {
        base.OnOpening();

        // Refreshes the controls from the model on each opening; full screen is kept in step by
        // Update instead.
        animationSpeedSlider.value  = Game.Model.AnimationSpeed;
        soundSlider.value           = Game.Model.SoundVolume;
        musicSlider.value           = Game.Model.MusicVolume;
        showTutorials.IsChecked     = Game.Model.Tutorial.IsShowTutorials;
    }
    protected override void OnClosing()
    {
        base.OnClosing();

        // Handlers write settings to the model as they change, so one save on close stores them
        // all.
        Game.Save(false, "last");
    }
    private void                    OnAnimationSpeedSliderValueChanged(float value)
    {
        Game.Model.AnimationSpeed = value;
    }
    private void                    OnSoundSliderValueChanged(float value)
    {
        Game.Model.SoundVolume = value;
    }
    /// <summary>
    /// Public and not registered in Start; it plays the GUI click sound when a pointer-up event is
    /// routed to it.
    /// </summary>
    public void                     OnSoundSliderPointerUp(BaseEventData e)
    {
        Game.Settings.Sound.GUI.Click.Play();
    }
    private void                    OnMusicSliderValueChanged(float value)
    {
        Game.Model.MusicVolume = value;
    }
    private void                    OnShowtutorialsValueChanged(bool value)
    {
        Game.Model.Tutorial.IsShowTutorials = value;
    }
    private void                    OnFullScreenValueChanged(bool value)
    {
        Game.IsFullScreen = value;
    }
    private void                    OnLanguageClick()
    {
        // Cycles forward and wraps: with three languages, index 2 goes to 0. Both the model and
        // the localization manager are set before the label is refreshed.
        languageIndex = (languageIndex + 1) % languages.Count;
        string language = languages[languageIndex];
        Game.Model.Language = language;
        I2.Loc.LocalizationManager.CurrentLanguage = language;
        languageText.text = Strings.Get("Languages/" + languages[languageIndex]);
    }
    private void                    OnSupportClick()
    {
    }
    private void                    OnCodeClick()
    {
        Game.GUI.Code.Open();
    }
    protected override void         Update()
    {
        base.Update();
        
        // Runs every frame while open, so the check box follows full-screen changes made outside
        // the dialog.
        if(IsOpen)
        {
            version.text    = string.Format(Strings.Dialogs_Options.Version, Game.Settings.Build.ToString());
            fullScreen.IsChecked = Game.IsFullScreen;
        }
    }
}

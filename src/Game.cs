/*
 * Central singleton component that ties scene objects, the static game model, saving and view
 * switching together. Awake records the instance, loads the saved model once per process and shows
 * the village, and Start builds the quest, tutorial, analytics and advertisement helpers and then
 * enters the forest for a new game, resumes the saved building's dungeon, or shows the village.
 * Village and dungeon switching runs through one coroutine that waits for dialogs, hides the old
 * GUI, runs an exit action, optionally waits on the loading screen, then shows the new GUI and
 * runs an enter action. Cursor choice is a per-frame contest: CursorInfo.Apply calls during Update
 * keep the highest priority, and LateUpdate applies the winner and clears it. Most static
 * accessors read the instance field, so they need Awake to have run first. Saves are two
 * BinaryFormatter files: save.bin holds a SaveInfo naming the file that holds the model.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using FMODUnity;
using FMOD.Studio;
using System.Runtime.Serialization.Formatters.Binary;
using I2.Loc;

using UnityEngine.SceneManagement;
using System.Net.Mail;
using System.Net;

using System.Security.Cryptography;
using System.IO;

public class Game : GameBehaviour
{
    public enum Type
    {
        Paid,
        FreeToPlay
    }

    [SerializeField]
    private Material gameMaterial;
    public static Material GameMaterial { get { return instance.gameMaterial; } }

    [SerializeField]
    private MeshFilter gameQuad;

    /// <summary>
    /// Shared across scene loads because it is static; Awake nulls it so the getter below builds a
    /// fresh texture for the new instance's camera and quad.
    /// </summary>
    [RuntimeStatic]
    private static RenderTexture gameTexture = null;
    public static RenderTexture GameTexture
    {
        get
        {
            // Rebuilt when missing or when the window size changed; for example, a resize from
            // 1920x1080 to 1280x720 releases the old texture and creates a 1280x720 ARGB32 texture
            // with a 16-bit depth buffer and point filtering.
            if (gameTexture == null || gameTexture.width != Screen.width || gameTexture.height != Screen.height)
            {
                bool cameraTexture = false;
                if (gameTexture != null)
                {
                    // Remembers whether the camera was drawing into the old texture, so that the
                    // replacement is attached only in that case.
                    cameraTexture = instance.mainCamera.targetTexture == gameTexture;
                    // Unbinds the texture if it is the active render target before it is released
                    // and destroyed.
                    if (RenderTexture.active == gameTexture)
                        RenderTexture.active = null;
                    gameTexture.Release();
                    UnityEngine.Object.Destroy(gameTexture);

                }

                gameTexture = new RenderTexture(Screen.width, Screen.height, 16, RenderTextureFormat.ARGB32);
                gameTexture.filterMode = FilterMode.Point;

                if (cameraTexture)
                {
                    instance.mainCamera.targetTexture = gameTexture;
                }

                // Sizes the quad to fill the orthographic view: the height is twice
                // orthographicSize and the width is that times the aspect ratio. For example,
                // 1920x1080 with size 5 gives 17.78 by 10 units.
                instance.gameQuad.transform.localScale = new Vector3((float)Screen.width / (float)Screen.height * instance.mainCamera.orthographicSize * 2f, instance.mainCamera.orthographicSize * 2f, 1f);
            }

            return gameTexture;
        }
    }

    [SerializeField]
    private Camera mainCamera;
    [SerializeField]
    private ShadowCamera shadowCamera;
    [SerializeField]
    private Camera perspectiveCamera;
    [SerializeField]
    private Camera guiCamera;
    [SerializeField]
    private Light _light;

    [SerializeField]
    private Dangeon dangeon;
    [SerializeField]
    private Village village;
    [SerializeField]
    private GameObject editor;
    [SerializeField]
    private MainGUI gui;

    [SerializeField]
    private Light2D.LightingSystem lightingSystem;

    [Serializable]
    public class IconsClass
    {
        [SerializeField]
        private Sprite heart;
        public Sprite Heart { get { return heart; } }
    }

    [SerializeField]
    private IconsClass icons;

    [Serializable]
    public class CursorInfo
    {
        [SerializeField]
        private Texture2D cursor;
        [SerializeField]
        private int priority;

        public Texture2D Cursor { get { return cursor; } }
        [SerializeField]
        private Vector2 hotSpot;
        public Vector2 HotSpot { get { return hotSpot; } }
        public int Priority { get { return priority; } }

        /// <summary>
        /// Replaces the current choice only when this cursor's priority is strictly higher, so on a
        /// tie the first Apply of the frame wins whatever the call order. LateUpdate clears the
        /// choice each frame, so callers must Apply again every frame.
        /// </summary>
        public void Apply()
        {
            if (Game.instance.currentCursor == null || Priority > Game.instance.currentCursor.Priority)
                Game.instance.currentCursor = this;
        }
    }

    [Serializable]
    public class CursorsClass
    {
        [SerializeField]
        private CursorInfo _default;
        public CursorInfo Default { get { return _default; } }

        [SerializeField]
        private CursorInfo click;
        public CursorInfo Click { get { return click; } }

        [SerializeField]
        private CursorInfo sword;
        public CursorInfo Sword { get { return sword; } }
        [SerializeField]
        private CursorInfo swordNo;
        public CursorInfo SwordNo { get { return swordNo; } }

        [SerializeField]
        private CursorInfo arrow;
        public CursorInfo Arrow { get { return arrow; } }
        [SerializeField]
        private CursorInfo arrowNo;
        public CursorInfo ArrowNo { get { return arrowNo; } }


        [SerializeField]
        private CursorInfo hand;
        public CursorInfo Hand { get { return hand; } }
        [SerializeField]
        private CursorInfo drag;
        public CursorInfo Drag { get { return drag; } }
        [SerializeField]
        private CursorInfo handNo;
        public CursorInfo HandNo { get { return handNo; } }

        [SerializeField]
        private CursorInfo go;
        public CursorInfo Go { get { return go; } }
        [SerializeField]
        private CursorInfo goNo;
        public CursorInfo GoNo { get { return goNo; } }

        [SerializeField]
        private CursorInfo talk;
        public CursorInfo Talk { get { return talk; } }
        [SerializeField]
        private CursorInfo trade;
        public CursorInfo Trade { get { return trade; } }
        [SerializeField]
        private CursorInfo wait;
        public CursorInfo Wait { get { return wait; } }
        [SerializeField]
        private CursorInfo magic;
        public CursorInfo Magic { get { return magic; } }
        [SerializeField]
        private CursorInfo magicNo;
        public CursorInfo MagicNo { get { return magicNo; } }
    }

    [SerializeField]
    private CursorsClass cursors;

    // Properties
    public static bool IsNewGame { get { return model == null || model.IsNewGame; } }
    /// <summary>
    /// Created on demand, so after a failed or reset Load the first access starts from a fresh
    /// GameModel.
    /// </summary>
    public static GameModel Model { get { if (model == null) { model = new GameModel(); } return model; } }
    public static Settings Settings { get { if (settings == null) { settings = new Settings(); } return settings; } }
    
    /// <summary>
    /// Set in Awake; most static properties and methods below dereference it without a null check.
    /// </summary>
    [RuntimeStatic]
    private static Game instance = null;

    /// <summary>
    /// Stays null until InitSettings runs; after that it holds either an empty string or a
    /// subfolder that begins with a slash.
    /// </summary>
    [RuntimeStatic]
    private static string savePath = null;

    [NonSerialized]
    private UnityEngine.CanvasGroup activeGui;
    [NonSerialized]
    private BaseView activeView;

    [RuntimeStatic]
    private static GameModel model = null;
    [RuntimeStatic]
    private static Settings settings = null;

    /// <summary>
    /// Set by Restart and used up by the next Load, which then drops the model instead of reading
    /// the save.
    /// </summary>
    [RuntimeStatic]
    private static bool resetModel = false;
    /// <summary>
    /// Awake calls Load only while this is false; Load sets it to true.
    /// </summary>
    [RuntimeStatic]
    private static bool loaded = false;

    private QuestSystem questsSystem;
    private TutorialSystem tutorialSystem;

    // Analytics
    private GameAnalytics analytics;

    // Avertisemint
    private Advertisement advertisement;

    // Editor
    [SerializeField]
    private DebugInfo debug;

    // Shaders
    [RuntimeStatic]
    private static Shaders shaders = new Shaders();
    public static Shaders Shaders { get { return shaders; } }


    /// <summary>
    /// FMOD VCA identifiers that UpdateSoundVolume and UpdateMusicVolume look up.
    /// </summary>
    [RuntimeStatic]
    private static System.Guid soundID = new System.Guid("1d263f3f-ee4d-49cf-9a0e-0cedb71d53ab");

    [RuntimeStatic]
    private static System.Guid musicID = new System.Guid("367e4068-09b3-4201-8456-6559224804d3");

    /// <summary>
    /// The cursor that has won the Apply contest so far this frame; LateUpdate resets it to null.
    /// </summary>
    [NonSerialized]
    private CursorInfo currentCursor;

    [NonSerialized]
    private bool isExceptionRegistered = false;
    /// <summary>
    /// Once set, it stays set: later exceptions raise no dialog, and Save refuses to write for the
    /// rest of the session.
    /// </summary>
    [NonSerialized]
    private bool isException = false;

    /// <summary>
    /// True for the whole view-switch coroutine; Save checks it so that a half-switched state is
    /// never written.
    /// </summary>
    [NonSerialized]
    private bool isViewChanging = false;

    [NonSerialized]
    private bool isVillage = false;
    [NonSerialized]
    private bool isDangeon = false;

    [NonSerialized]
    private bool isGodMode = false;

    protected override void Awake ()
    {
        base.Awake ();
        instance = this;

        // The static texture may belong to a previous scene load, so clearing it makes the next
        // GameTexture access build a new one and rescale this instance's quad.
        gameTexture = null;

        Steam.Initialize();
        Utils.Initialize();
        Dialog.Initialize();
        
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;

        // Load model
        if (!loaded)
            Load();

        // Starts in the village state, so ActiveView is valid before any transition, with the
        // dungeon objects and GUI hidden below.
        activeView = Village;
        activeGui = gui.Village.GetComponent<CanvasGroup>();

        {
            var dangeonGui = GUI.Dangeon.GetComponent<CanvasGroup>();
            dangeonGui.alpha = 0f;
            dangeonGui.blocksRaycasts = false;
        }

        {
            var villageGui = GUI.Village.GetComponent<CanvasGroup>();
            villageGui.alpha = 1f;
            villageGui.blocksRaycasts = true;
        }

        Dangeon.gameObject.SetActive(false);
        gui.Dangeon.gameObject.SetActive(false);
        
        Village.gameObject.SetActive(true);
        gui.Village.gameObject.SetActive(true);

        editor.SetActive(false);


        Camera.main.clearFlags = CameraClearFlags.Depth;
    }

    protected override void Start ()
    {
        base.Start ();


        analytics = new GameAnalytics();
        advertisement = new Advertisement();

        Village.gameObject.SetActive(true);
        gui.Village.gameObject.SetActive(true);
        Village.Init();
        
        // Инициализация квестов перед диалогами
        questsSystem = new QuestSystem();
        tutorialSystem = new TutorialSystem();

        // Turns lighting off, so the main camera draws straight to the screen and the quad is
        // hidden.
        LightSystemEnabled = false;

        // A Complexity of 0 means unset; the value from ComplexityDialog is used in that case.
        if (Model.Complexity == 0)
            Model.Complexity = ComplexityDialog.Complexity;

        // A new game is marked as started before entering the forest with generate set to true and
        // no loading screen, so a save made later will not repeat this branch.
        if (Model.IsNewGame)
        {
            Model.IsNewGame = false;

            ShowDangeon(Village.Forest.Model, DangeonType.Forest, true, false);
        }
        else if (Model.CurrentBuilding != null)
        {
            // Resumes the dungeon of the building saved as current without generating it again;
            // ShowDangeon may still refuse if another dungeon's teleport is open.
            ShowDangeon(Model.CurrentBuilding, Model.CurrentBuilding.Dangeon.Type, false, false);
        }
        else
            ShowVillage(false, false);

        GUI.Refresh();

        GUI.HeroDialog.RestoreRepairItems();
        Model.Achievements.ActivateDemoAchivements();
    }

    protected override void Reset()
    {
        base.Reset();

        Debug.Clear();
    }

    protected override void Update ()
    {
        base.Update ();

        // Subscribes to the log once, on the first Update; OnDestroy removes the handler.
        if (!isExceptionRegistered)
        {
            Application.logMessageReceived += LogCallback;
            isExceptionRegistered = true;
        }

        // Открытие диалога повышения уровня
        if (Model.CurrentHero.Level < Model.CurrentHero.NeedToUpgradeLevel && Dialog.OpenDialogs.Count == 0 && TutorialSystem.CurrentTutorial == null)
        {
            // Runs every frame while the hero owes levels and no dialog or tutorial is showing. In
            // a dungeon it plays the controller's level-up, and in the village it opens the
            // level-up dialog.
            if (IsDangeon)
            {
                if (Dangeon.Player.Controller != null)
                    Dangeon.Player.Controller.PlayLevelUp();
            }
            else
            {
                GUI.LevelUpDialog.Open();
            }
        }
        
        if (isDangeon || isVillage)
        {
            // Обработка предметов выполненных квестов
            if (Dialog.OpenDialogs.Count == 0 && !GUI.QuestDialog.IsWaitForOpen && (int)Time.time != (int)(Time.time - Time.deltaTime))
            {
                // The condition above holds only on frames where the whole-second part of
                // Time.time changes (for example 3.98 to 4.01), so roughly once a second. Each
                // pass moves at most one completed-quest item into the inventory because of the
                // break, and items that AddItem rejects wait for a later pass.
                for (int i = 0; i < Model.CurrentHero.ComplateQuestItems.Count; i++)
                {
                    var item = Model.CurrentHero.ComplateQuestItems[i];
                    if (Model.CurrentHero.AddItem(item))
                    {
                        Model.CurrentHero.ComplateQuestItems.RemoveAt(i);
                        i--;

                        GUI.AddQuestItem(item);
                        break;
                    }
                }
            }
        }

        // The default cursor joins the same priority contest as every other cursor, so a
        // higher-priority Apply from anywhere this frame overrides it.
        Cursors.Default.Apply();
        
        Steam.Update();
        advertisement.Update();

        // Alt+Enter toggles full screen.
        if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
        {
            if (Input.GetKeyDown(KeyCode.Return))
                IsFullScreen = !IsFullScreen;
        }
    }

    void LateUpdate()
    {
        // Both flags are false between the exit and enter actions of a view switch, so quests and
        // tutorials pause while loading.
        if (isDangeon || isVillage)
        {
            questsSystem.Update();

            tutorialSystem.Update();
            tutorialSystem.LateUpdate();
        }



        // A null cursor restores the system cursor.
        if (instance.currentCursor == null)
            UnityEngine.Cursor.SetCursor(null, new Vector2(0f, 0f), CursorMode.Auto);
        else
            UnityEngine.Cursor.SetCursor(instance.currentCursor.Cursor, instance.currentCursor.HotSpot, CursorMode.Auto);
        // Cleared so that next frame's Apply calls start a new contest.
        instance.currentCursor = null;
    }

    private void LogCallback(string condition, string stackTrace, LogType type)
    {
        // Handles only asserts and exceptions, and shows just the first one with its message and
        // stack trace; plain errors and warnings are ignored.
        if (type == LogType.Assert || type == LogType.Exception)
        {
            if (!isException)
            {
                isException = true;

                string s = condition;
                s += "\n\n";
                s += stackTrace;

                GUI.ShowExceptionDialog(s);
            }
        }
    }

    static void SendEmail(object text)
    {
        try
        {
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress("exceptions@reports.example");
            mail.Subject = "RA";
            mail.Body = text.ToString();
            mail.To.Add("exceptions@reports.example");

            SmtpClient client = new SmtpClient("smtp.mail.ru");
            client.Port = 587;
            client.Credentials = new NetworkCredential("exceptions@reports.example", "<SMTP_PASSWORD>") as ICredentialsByHost;
            client.EnableSsl = true;

            client.Send(mail);

        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// The four shadow methods forward renderers to the shadow camera, which decides how they are
    /// drawn.
    /// </summary>
    public static void AddShadow(MeshRenderer mesh)
    {
        instance.shadowCamera.Add(mesh);
    }

    public static void AddShadow(SkinnedMeshRenderer mesh)
    {
        instance.shadowCamera.Add(mesh);
    }

    public static void RemoveShadow(MeshRenderer mesh)
    {
        instance.shadowCamera.Remove(mesh);
    }

    public static void RemoveShadow(SkinnedMeshRenderer mesh)
    {
        instance.shadowCamera.Remove(mesh);
    }

    /// <summary>
    /// Adds XP to the model first, then lets the dungeon player controller react, or in the village
    /// shows floating "+N XP" text above the active hero's unit.
    /// </summary>
    public static void AddCurrentHeroXP(int xp)
    {
        // Прибавление опыта
        Model.CurrentHero.AddXP(xp);

        // Тренировочный бонус
        if (Game.IsDangeon && Dangeon.Player.Controller != null)
        {
            Dangeon.Player.Controller.OnAddXP(xp);
        }

        // Показ опыта над головой
        if (IsVillage && GUI.LeftTop.ActiveHero.Unit != null)
        {
            GUI.LeftTop.ActiveHero.Unit.FlowMessageStartPosition = 100;
            GUI.LeftTop.ActiveHero.Unit.ShowFlowMessage("+" + xp + " " + Strings.FlowMessages.XP);
        }
    }

    /// <summary>
    /// Looks up the I2 Localization term and uses the default text when the translation comes back
    /// null or empty.
    /// </summary>
    public static string GetString(string id, string defaultString)
    {
        string s = null;

        s = LocalizationManager.GetTermTranslation(id);

        if (s == null || s == string.Empty)
        {
            s = defaultString;
        }

        return s;
    }

    /// <summary>
    /// Sets fixed light-source and ambient-light render counts on the lighting system, whatever the
    /// current state.
    /// </summary>
    public static void UpdateLightSystem()
    {
        instance.lightingSystem.RenderLightSourceCount = 5;
        instance.lightingSystem.RenderAmbientLightCount = 120;
    }

    /// <summary>
    /// Looks up the sound VCA and sets full volume 1 when no model is loaded (for example, when
    /// Load fails); nothing happens if the VCA is not found.
    /// </summary>
    public static void UpdateSoundVolume()
    {
        VCA vca = null;
        RuntimeManager.StudioSystem.getVCAByID(soundID, out vca);
        if (vca != null)
        {
            if (model != null)
                vca.setVolume(model.SoundVolume);
            else
                vca.setVolume(1f);
        }
    }

    public static void UpdateMusicVolume()
    {
        VCA vca = null;
        RuntimeManager.StudioSystem.getVCAByID(musicID, out vca);
        if (vca != null)
        {
            if (model != null)
                vca.setVolume(model.MusicVolume);
            else
                vca.setVolume(1f);
        }
    }

    public static bool IsFullScreen
    {
        get { return Screen.fullScreen; }
        set
        {
            // Does nothing if the mode already matches. Going full screen uses the current display
            // resolution, and leaving it uses a fixed 1024x768 window.
            if (Screen.fullScreen != value)
            {
                if (value)
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                else
                    Screen.SetResolution(1024, 768, false);
            }
        }
    }

    public static bool IsVillage { get { return instance.isVillage; } }
    public static bool IsDangeon { get { return instance.isDangeon; } }


    /// <summary>
    /// Returns null before Awake, unlike most accessors here, which would throw.
    /// </summary>
    public static Dangeon Dangeon { get { if (instance == null) return null; return instance.dangeon; } }
    public static Village Village { get { return instance.village; } }


    public static QuestSystem QuestSystem { get { return instance.questsSystem; } }
    public static TutorialSystem TutorialSystem { get { return instance.tutorialSystem; } }

    public static MainGUI GUI { get { return instance.gui; } }
    public static BaseView ActiveView { get { return instance.activeView; } }

    public static DebugInfo Debug { get { return instance.debug; } }

    public static Camera MainCamera { get { return instance.mainCamera; } }
    public static Camera PerspectiveCamera { get { return instance.perspectiveCamera; } }
    public static Camera GuiCamera { get { return instance.guiCamera; } }
    public static Light Light { get { return instance._light; } }
    public static IconsClass Icons { get { return instance.icons; } }
    /// <summary>
    /// Also returns null before Awake.
    /// </summary>
    public static CursorsClass Cursors { get { if (instance == null) return null; return instance.cursors; } }

    // Analytics
    public static GameAnalytics Analytics { get { return instance.analytics; } }

    // Avertisemint
    public static Advertisement Advertisement { get { return instance.advertisement; } }

    /// <summary>
    /// Order of a switch: wait for dialogs, block input on the old GUI, clear the active view,
    /// optionally wait for the loading screen, hide the old GUI, run the exit action, wait for the
    /// loading screen to finish showing, enable the new GUI, set the view, run the enter action,
    /// run queued quest actions, then ask the loading screen to hide.
    /// </summary>
    IEnumerator ChangeActiveViewCoroutine(BaseView view, CanvasGroup gui, Action action1, Action action2, bool showLoadScreen, string loadText, int complexity)
    {
        isViewChanging = true;

        // Ждем пока закроются диалоги
        while (Dialog.OpenDialogs.Count != 0)
            yield return null;

        // Сохраняем текущий gui
        var oldGui = activeGui;
        // Input on the old GUI is blocked at once, but the GUI stays visible until the loading
        // screen is up, so it is never shown half-hidden.
        if (oldGui != null)
            oldGui.blocksRaycasts = false;

        // ActiveView is null for the whole transition, so callers can tell a switch is in
        // progress.
        activeView = null;
        activeGui = null;


        if (showLoadScreen)
        {
            GUI.Loading.gameObject.SetActive(true);

            GUI.Loading.Text = loadText;
            GUI.Loading.Complexity = complexity;

            // Waits until the loading screen has left the None mode before tearing down the old
            // view.
            while (GUI.Loading.Mode == Loading.ModeEnum.None)
                yield return null;
        }
        
        if (oldGui != null)
        {
            oldGui.alpha = 0f;
            oldGui.gameObject.SetActive(false);
        }


        // The tutorial is hidden before the exit action, so no tutorial is left pointing at
        // objects that are about to be disabled.
        TutorialSystem.HideTutorial();
        action1.Invoke();



        if (showLoadScreen)
        {
            // Waits while the loading screen is still in the Show mode before the enter action
            // shows the new view.
            while (GUI.Loading.Mode == Loading.ModeEnum.Show)
                yield return null;
        }

        // A null GUI is allowed; only the view and the actions are used then.
        if (gui != null)
        {
            gui.alpha = 1f;
            gui.blocksRaycasts = true;
            gui.gameObject.SetActive(true);
        }

        activeView = view;
        activeGui = gui;
        action2.Invoke();
        

        // Queued quest actions run after the new view and its enter action are in place.
        if (Model.DoQuestActions)
            QuestSystem.DoActions();

        if (showLoadScreen)
            GUI.Loading.Mode = Loading.ModeEnum.Hide;

        isViewChanging = false;
    }

    /// <summary>
    /// Returns at once; the switch finishes over later frames, so callers must not assume the view
    /// has changed on return.
    /// </summary>
    static void ChangeActiveView(BaseView view, CanvasGroup gui, Action action1, Action action2, bool showLoadScreen, string loadText, int complexity)
    {
        instance.StartCoroutine(instance.ChangeActiveViewCoroutine(view, gui, action1, action2, showLoadScreen, loadText, complexity));
    }

    static void CloseAllDialogs()
    {
        foreach (var dialog in Dialog.OpenDialogs)
        {
            dialog.Close();
        }
    }

    public static bool IsMainCameraEnabled
    {
        get
        {
            return instance.mainCamera.enabled;
        }
        set
        {
            // Turns the main camera, the shadow camera and light rendering on or off together.
            instance.mainCamera.enabled = value;
            instance.shadowCamera.enabled = value;
            instance.lightingSystem.RenderLight = value;
        }
    }

    public static bool LightSystemEnabled
    {
        get
        {
            return instance.lightingSystem.enabled;
        }
        set
        {
            // When on, the main camera renders into GameTexture (which may create or resize it)
            // and the quad shows it. When off, the camera renders to the screen and the quad is
            // hidden.
            instance.lightingSystem.enabled = value;

            if (value)
            {
                instance.mainCamera.targetTexture = GameTexture;
                instance.gameQuad.gameObject.SetActive(true);
            }
            else
            {
                instance.mainCamera.targetTexture = null;
                instance.gameQuad.gameObject.SetActive(false);
            }
        }
    }

    public static bool IsGodMode { get { return instance.isGodMode; } }

    /// <summary>
    /// Returns the dungeon of the first building whose settings mark it as a dungeon and whose
    /// teleport is open, or null if there is none.
    /// </summary>
    public static DangeonModel GetDangeonTeleport()
    {
        DangeonModel result = null;

        foreach (var obj in Model.Village.Buildings)
        {
            if (obj.Settings != null && obj.Settings.IsDangeon && obj.Dangeon.IsTeleportOpen)
            {
                result = obj.Dangeon;
                break;
            }
        }

        return result;
    }

    public static void ShowDangeon(VillageObjectModel obj, DangeonType type, bool generate, bool showLoadScreen)
    {
        var telep = GetDangeonTeleport();
        // While a teleport is open, only its own dungeon can be entered; the object casts compare
        // references rather than any overloaded equality.
        if (telep != null && (object)telep != (object)obj.Dangeon)
        {
            GUI.Message.ShowMessage(Strings.Messages.ReturnToPortalOnly, 0f);
            return;
        }

        CloseAllDialogs();

        // Dungeon types other than the two below get an empty loading text.
        string loadText = string.Empty;

        switch (type)
        {
            case DangeonType.Dangeon:
                loadText = string.Format(Strings.Dialogs_Loading.EnterDangeon, DangeonController.GetLevelString(obj.Dangeon.Level));
                break;

            case DangeonType.Forest:
                loadText = string.Format(Strings.Dialogs_Loading.EnterForest, DangeonController.GetLevelString(obj.Dangeon.Level));
                break;
        }


        // The exit action hides the village, and the enter action activates the dungeon, records
        // the building as current and initializes its controller.
        ChangeActiveView(Dangeon, GUI.Dangeon.GetComponent<CanvasGroup>(), () =>
        {
            Village.gameObject.SetActive(false);
            instance.isVillage = false;
        }, () =>
        {
            Dangeon.gameObject.SetActive(true);
            instance.isDangeon = true;

            Light.intensity = 1f;
            Model.CurrentBuilding = obj;

            Utils.SetAlpha(GUI.Dangeon.Black, 0f);

            // The hero is reset here whenever generate was passed as true, even if the teleport
            // below then turns generation off.
            if (generate)
                Model.CurrentHero.ResetOnDangeonEnter();

            // Entering through an open teleport closes it and resumes the existing layout instead
            // of generating a new one.
            if (telep != null)
            {
                telep.IsTeleportOpen = false;
                generate = false;
            }

            Dangeon.Controller.Init(type, false, generate);

            instance.shadowCamera.DangeonMode();

        }, showLoadScreen, loadText, obj.Dangeon.Complexity);
    }

    /// <summary>
    /// The exit action clears and hides the dungeon, and the enter action restores the village
    /// lighting, turns the lighting system off, can refresh the shop, and puts the camera back at
    /// the origin.
    /// </summary>
    public static void ShowVillage(bool showLoadScreen, bool updateShop)
    {
        CloseAllDialogs();
        ChangeActiveView(Village, GUI.Village.GetComponent<CanvasGroup>(), () =>
        {
            Dangeon.Clear();

            Dangeon.gameObject.SetActive(false);
            instance.isDangeon = false;
        }, () =>
        {
            Village.gameObject.SetActive(true);
            instance.isVillage = true;

            Light.intensity = 0.75f;
            Model.CurrentBuilding = null;

            LightSystemEnabled = false;

            if (updateShop)
                Village.Model.UpdateShop();

            GUI.Refresh();

            Village.UpdateView();

            instance.mainCamera.transform.localPosition = new Vector3(0f, 0f, 0f);
            instance.shadowCamera.VillageMode();

        }, showLoadScreen, Strings.Dialogs_Loading.EnterVillage, showLoadScreen ? Dangeon.Model.Complexity : 1);
    }

    public static void ChangeHero(HeroSettings hero)
    {
        // Swaps the hero in the model, then resets the quest system and refreshes the hero and
        // tool panels for the new hero.
        Model.ChangeHero(hero);

        ResetQuestAndTutorialSystem();

        GUI.HeroDialog.Refresh();
        GUI.ToolsPanel.Refresh();
    }

    public static void Reload()
    {
        // Calls the loading helper with -1 and then loads scene index 1.
        Loading.LoadScene(-1);
        SceneManager.LoadScene(1);
    }

    /// <summary>The folder that holds the saves.</summary>
    public static string SaveFolder
    {
        // Calls InitSettings first so that savePath is set; the result is persistentDataPath plus
        // the optional subfolder.
        get
        {
            InitSettings();
            return Application.persistentDataPath + savePath;
        }
    }

    /// <summary>
    /// Runs once: after the first call savePath is never null. It reads the first line of
    /// settings.ini from the working directory, trims it, turns backslashes into slashes and adds a
    /// leading slash, so "saves\slot1" becomes "/saves/slot1". An empty line stays empty, and a
    /// missing file or any read error also gives an empty string, which means the root of
    /// persistentDataPath.
    /// </summary>
    static void InitSettings()
    {
        if (savePath != null)
            return;

        try
        {
            using (StreamReader sr = new StreamReader("settings.ini"))
                savePath = sr.ReadLine().Trim().Replace('\\', '/');

            if (savePath.Length > 0 && savePath[0] != '/')
                savePath = "/" + savePath;
        }
        catch
        {
            savePath = string.Empty;
        }
    }

    public static void Load ()
    {
        InitSettings();
        
        FileStream file = null;
        try
        {
            // After Restart the save is not read; the model is dropped, so Model builds a new one.
            if (resetModel)
            {
                model = null;
                resetModel = false;
            }
            else
            {
                // save.bin holds only a SaveInfo whose FileName names the model file; for "last"
                // the model is read from "/last.bin".
                file = File.Open(Application.persistentDataPath + savePath + "/save.bin", FileMode.Open);
                SaveInfo saveInfo = (SaveInfo)BaseModel.BinaryFormatter.Deserialize(file);
                file.Close();

                file = File.Open(Application.persistentDataPath + savePath + "/" + saveInfo.FileName + ".bin", FileMode.Open);
                model = (GameModel)BaseModel.BinaryFormatter.Deserialize(file);
                // OnSerialize(true) runs after deserializing, matching the OnSerialize(false) that
                // Save calls before serializing.
                model.OnSerialize(true);
                file.Close();
                file = null;
                
                LocalizationManager.CurrentLanguage = model.Language;
            }
        }
        catch
        {
            // Any failure (no save, bad data, missing model file) leaves no model, which IsNewGame
            // treats as a new game.
            model = null;
        }

        // Closes a stream left open when an exception skipped the Close call above.
        if (file != null)
            file.Close();

        // Volumes are applied even without a model, in which case both are set to full.
        UpdateSoundVolume();
        UpdateMusicVolume();
        
        loaded = true;
    }

    /// <summary>
    /// Reads the named file directly, without going through save.bin. If opening or deserializing
    /// fails, model keeps its previous value, and the quest system, dungeon and village are
    /// refreshed either way.
    /// </summary>
    public static void Load(string fileName)
    {
        InitSettings();
        System.IO.Stream file = null;
        try
        {
            file = File.Open(Application.persistentDataPath + savePath + "/" + fileName + ".bin", FileMode.Open);
            model = (GameModel)BaseModel.BinaryFormatter.Deserialize(file);
            model.OnSerialize(true);
            file.Close();
            file = null;
        }
        catch
        {
        }

        if (file != null)
            file.Close();

        ResetQuestAndTutorialSystem();

        Dangeon.Refresh();
        Village.Refresh();
    }

    static void ResetQuestAndTutorialSystem()
    {
        // Resets only the quest system; the tutorial system is left as it is.
        QuestSystem.Reset();
    }

    public static void Save(bool nonPlanned = false, string fileName="last")
    {
        // Analytics are sent before the guard below, so they go out even when the save is skipped.
        if(instance != null && instance.analytics != null)
            instance.analytics.Send();
        
        // Если не сохранять не во время игры, то не запомнится последнее качество
        
        
        if (instance.isException || instance.isViewChanging || Model.QuestActionsList.Count > 0 || !Model.DoQuestActions)
            return;

        // The guard above skips saving after an unhandled exception, during a view switch, while
        // quest actions are queued, or when quest actions are turned off. Unplanned saves inside a
        // dungeon also require the current room's controller to be in play mode.
        if (nonPlanned && instance.isDangeon)
        {
            if (Dangeon == null || Dangeon.CurrentRoom == null || Dangeon.CurrentRoom.Controller == null || !Dangeon.CurrentRoom.Controller.IsPlayMode)
                return;
        }

        InitSettings();

        FileStream file = null;
        try
        {
            // Both objects are serialized to memory first, so if serialization fails no file on
            // disk is touched.
            SaveInfo saveInfo = new SaveInfo(fileName);
            MemoryStream streamInfo = new MemoryStream();
            BaseModel.BinaryFormatter.Serialize(streamInfo, saveInfo);
            streamInfo.Position = 0;
            
            MemoryStream stream = new MemoryStream();
            Model.OnSerialize(false);
            BaseModel.BinaryFormatter.Serialize(stream, Model);
            stream.Position = 0;
           
            
            var directory = new DirectoryInfo(Application.persistentDataPath + savePath);
            if (!directory.Exists)
                directory.Create();

            // save.bin is written first and names the model file that the parameterless Load will
            // read next.
            file = File.Create(Application.persistentDataPath + savePath + "/save.bin");
            var data = streamInfo.ToArray();
            file.Write(data,0,data.Length);
            file.Close();

            file = File.Create(Application.persistentDataPath + savePath + "/" + fileName + ".bin");
            data = stream.ToArray();
            file.Write(data, 0, data.Length);
            file.Close();

            file = null;
        }
        catch (Exception e)
        {
            // Errors are logged and not rethrown, so callers such as OnApplicationQuit carry on.
            UnityEngine.Debug.LogError(e);
        }

        if (file != null)
            file.Close();

    }

    /// <summary>
    /// Each tuple is a label and an option value; for "Get Items" the label is the skill name plus
    /// " Items" and the value is the skill name. Unknown cheats get an empty array.
    /// </summary>
    public static Tuple<string, string>[] GetCheatOptions(string cheat)
    {
        switch (cheat)
        {
            case "Get Items":
                {
                    Tuple<string, string>[] tuples = new Tuple<string, string>[Settings.Skills.Length];
                    for (int i = 0; i < tuples.Length; i++)
                        tuples[i] = new Tuple<string, string>(Settings.Skills[i].name + " Items", Settings.Skills[i].name);
                    return tuples;
                }

            case "Create Enemy":
                {
                    Tuple<string, string>[] tuples = new Tuple<string, string>[Settings.Enemies.Length];
                    for (int i = 0; i < tuples.Length; i++)
                        tuples[i] = new Tuple<string, string>(Settings.Enemies[i].name, Settings.Enemies[i].name);
                    return tuples;
                }
        }

        return new Tuple<string, string>[0];
    }

    public static void Cheat(string cheat, string option)
    {
        switch (cheat)
        {
            case "ChangeHero":
                Dangeon.CheatChangeHero();
                // Replaces the quest system with a new instance after the hero change.
                instance.questsSystem = new QuestSystem();
                GUI.Refresh();
                break;

            case "MiniMap":
                GUI.Cheats.MiniMap.Open();
                break;

            case "Scrolls":
                Model.CurrentHero.ClearToolItems();
                // Empties the belt slot, then equips a new belt before every scroll is added as a
                // tool item.
                Game.GUI.HeroDialog.GetHeroSlot(Settings.Items.Belt).SetItem(null, false, true);
                Game.GUI.HeroDialog.GetHeroSlot(Settings.Items.Belt).SetItem(new ItemModel(Game.Settings.Items.Belt, Settings.Rarities[4], null, false), false, true);
                foreach (ScrollSettings scroll in Settings.Scrolls)
                {
                    Model.CurrentHero.AddToolItem(new ItemModel(scroll, null, null, false), -1);
                }
                GUI.ToolsPanel.Refresh();
                break;

            case "Bottles":
                Model.CurrentHero.ClearToolItems();
                foreach (ScrollSettings scroll in Settings.Bottles)
                {
                    Model.CurrentHero.AddToolItem(new ItemModel(scroll, null, null, false), -1);
                }
                GUI.ToolsPanel.Refresh();
                break;

            // The option is matched by exact name against the skills; if nothing matches, nothing
            // happens.
            case "Get Items":
                SkillSettings skill = null;
                foreach (SkillSettings s in Settings.Skills)
                    if (s.name == option)
                    {
                        skill = s;
                        break;
                    }

                if (skill != null)
                {
                    Model.CurrentHero.ResetAll();

                    if (IsDangeon)
                        Dangeon.Refresh();

                    // Adds Power improvements until Power reaches 5; from Power 2 that is three
                    // additions.
                    while (Model.CurrentHero.Power < 5)
                        Model.CurrentHero.AddImprovement(Settings.Improvements.Power);

                    // Gives one each of bow, chain armor, helmet, ring, shield and sword, all
                    // carrying the chosen skill.
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.Bow, Settings.Rarities[4], skill, false));
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.ChainArmor, Settings.Rarities[4], skill, false));
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.Helmet, Settings.Rarities[4], skill, false));
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.Ring, Settings.Rarities[4], skill, false));
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.Shield, Settings.Rarities[4], skill, false));
                    Model.CurrentHero.AddItem(new ItemModel(Settings.Items.Sword, Settings.Rarities[4], skill, false));
                }
                break;

            case "Create Enemy":
                UnitSettings unit = null;
                foreach (UnitSettings s in Settings.Enemies)
                    if (s.name == option)
                    {
                        unit = s;
                        break;
                    }

                if (unit != null)
                {
                    // Adds the matching enemy to the current room, then calls the player
                    // controller's BeforePlayMode.
                    Dangeon.CurrentRoom.Controller.AddEnemy(unit);
                    Dangeon.Player.Controller.BeforePlayMode();
                }
                break;

            case "BreakWeapon":
                Dangeon.Player.Controller.CheatBreakWeapon();
                break;

            case "God Mode":
                // Toggles the flag that IsGodMode reports.
                instance.isGodMode = !instance.isGodMode;
                break;

            case "Gold":
                Model.CurrentHero.Earn(new Price(10000, Currency.Gold), false);
                break;

            case "NextLevel":
                Dangeon.Controller.GoNextLevel();
                break;

            case "LevelUp":
                // Adds exactly the XP still missing; with XP 350 and MaximumXP 500 it adds 150. It
                // is skipped when MaximumXP is not positive.
                if (Model.CurrentHero.MaximumXP > 0)
                    AddCurrentHeroXP(Model.CurrentHero.MaximumXP - Model.CurrentHero.XP);
                break;

            case "AddPower":
                Model.CurrentHero.AddImprovement(Settings.Improvements.Power);
                break;

           

            case "GoVillage":
                // Closes the cheat menu before the village switch, which also closes all dialogs,
                // with a loading screen and a shop update.
                GUI.Cheats.Menu.Close();
                ShowVillage(true, true);
                break;

            case "Unlock Buildings":
                // Unlocks every village building that has a model, and every hero.
                foreach (var building in Village.Buildings)
                {
                    if (building.Model != null)
                        building.Model.IsLock = false;
                }

                foreach (var hero in Model.Heroes)
                    hero.IsLock = false;
                break;

            case "ResetGame":
                Restart();
                break;

        }
    }

    public static void Restart()
    {
        // The flag must be set before the reload, so the next Load drops the model instead of
        // reading the save.
        resetModel = true;
        Reload();
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
        }
        else
        {
            // Losing focus triggers an unplanned save, subject to every guard in Save.
            Save(true);
        }
    }

    void OnApplicationQuit()
    {
        // Saves before Steam is shut down.
        Save(true);
        Steam.Uninitialize();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Removes the log handler that Update added.
        Application.logMessageReceived -= LogCallback;
    }
}

// The start: plays the part of Unity's player. It builds each screen with the objects the game's
// scripts find or are given (blank sprites and sounds), wires the buttons, opens the main menu and
// reads commands, one a line: click NAME, key escape, wait SECONDS, load SCENE, show.
using System;
using System.Globalization;
using System.Linq;
using Colorful;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Acts as a console host for the game's scripts: Main calls Open, which registers a builder for
/// each of eight screens in Engine.scenes, loads the main menu, and then passes every input line to
/// Do until input ends. Application.LoadLevel clears the old objects and runs a builder. The
/// builder creates named GameObjects, adds the game's components, fills their fields and hooks
/// button listeners to their methods, because the scripts later look objects up by name with
/// GameObject.Find. Do carries out one command. Except after wait, show or rejected input, it then
/// advances one Engine frame so Start, Update and due Invoke calls run and print what they do.
/// </summary>
public static class Program {

    /// <summary>
    /// Stops when ReadLine returns null at end of input; a blank line still goes to Do.
    /// </summary>
    static void Main () {
        Open ();
        for (string line; (line = Console.ReadLine ()) != null; ) {
            Do (line);
        }
    }

    /// <summary>
    /// These names are the only ones the load command accepts, and a script loading any other name
    /// makes LoadLevel's dictionary lookup throw; LoadLevel builds the menu and runs Awake, and the
    /// Frame after it runs Start and the first Update.
    /// </summary>
    public static void Open () {
        Engine.scenes["00_Main"] = MainMenu;
        Engine.scenes["01a_Play"] = Play;
        Engine.scenes["01b_Options"] = Options;
        Engine.scenes["01c_Stats"] = Stats;
        Engine.scenes["01d_Credits"] = Credits;
        Engine.scenes["02_Lose"] = Lose;
        Engine.scenes["03a_Tutorial01"] = Tutorial01;
        Engine.scenes["03g_Tutorial07"] = Tutorial07;
        Application.LoadLevel ("00_Main");
        Engine.Frame ();
    }

    public static void Do (string line) {
        // Splits at the first space only, so "click Main Camera" gives the argument "Main Camera";
        // an empty line gives the command "" and falls to default.
        string[] words = line.Trim ().Split (' ', 2);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0]) {
            case "click":
                // Find sees only objects active in the hierarchy, so buttons under an inactive
                // panel, such as the pause dialog, count as absent until that panel is activated.
                GameObject target = GameObject.Find (argument);
                Button button = target ? target.GetComponent<Button> () : null;
                if (!button) {
                    Engine.Say ("no button " + argument + " on screen");
                    return;
                }
                // A disabled button is found but ignores the click, and the frame below still
                // runs.
                if (button.enabled) {
                    button.onClick.Invoke ();
                }
                break;
            case "key":
                if (argument != "escape") {
                    Engine.Say ("unknown key " + argument);
                    return;
                }
                // The key waits in keysNext; the Frame at the end moves it into keysDown, so
                // Input.GetKeyDown sees it during that one frame only.
                Engine.KeyDown (KeyCode.Escape);
                break;
            case "wait":
                float seconds;
                // Invariant culture, so "0.5" means half a second whatever the machine's locale.
                if (!float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
                    Engine.Say ("not a number of seconds: " + argument);
                    return;
                }
                // Run advances frames of 0.02 seconds itself, so wait 1 runs about 50 frames and
                // no extra Frame follows.
                Engine.Run (seconds);
                return;
            case "load":
                // Checked here because LoadLevel indexes Engine.scenes directly and throws for an
                // unregistered name.
                if (!Engine.scenes.ContainsKey (argument)) {
                    Engine.Say ("unknown screen " + argument);
                    return;
                }
                Application.LoadLevel (argument);
                break;
            case "show":
                // Lists every active object, labels and camera included; text is shown only where
                // a Text component is present and enabled.
                foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
                    Text text = o.GetComponent<Text> ();
                    Engine.Say (text && text.enabled ? o.name + ": " + text.text : o.name);
                }
                return;
            default:
                Engine.Say ("unknown command " + line + " (click NAME, key escape, wait SECONDS, load SCENE, show)");
                return;
        }
        // Click, key and load get this frame so listener effects, the queued key or the new
        // screen's Start run and print.
        Engine.Frame ();
    }

    /// <summary>
    /// An object is a root unless a parent is given; active false hides it, and through
    /// activeInHierarchy all its children, from Find and from the frame loop.
    /// </summary>
    static GameObject Make (string name, GameObject parent = null, bool active = true) {
        GameObject o = new GameObject (name);
        if (parent) {
            o.transform.parent = parent.transform;
        }
        o.SetActive (active);
        return o;
    }

    /// <summary>
    /// Each component gets its own object under the given name, so scripts can find it by that
    /// name.
    /// </summary>
    static T Add<T> (string name, GameObject parent = null) where T : Component, new () {
        return Make (name, parent).AddComponent<T> ();
    }

    static GameObject Animated (string name, GameObject parent = null) {
        return Add<Animator> (name, parent).gameObject;
    }

    /// <summary>
    /// The label is a child named name plus "Label", showing the name with "Button" removed, e.g.
    /// ButtonPlay shows Play while ToolFreez keeps its whole name; listeners run in argument order,
    /// so a sound passed first plays before the action.
    /// </summary>
    static Button MakeButton (string name, GameObject parent, params UnityAction[] onClick) {
        GameObject o = Animated (name, parent);
        o.AddComponent<Image> ();
        Button button = o.AddComponent<Button> ();
        Add<Text> (name + "Label", o).text = name.Replace ("Button", string.Empty);
        foreach (UnityAction call in onClick) {
            button.onClick.AddListener (call);
        }
        return button;
    }

    /// <summary>
    /// Blank sprites named sprite0 up to count minus one, e.g. Sprites(2) gives sprite0 and
    /// sprite1.
    /// </summary>
    static Sprite[] Sprites (int count) {
        return Enumerable.Range (0, count).Select (i => new Sprite { name = "sprite" + i }).ToArray ();
    }

    static AudioClip Clip (string name) {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Every screen gets these three: the controllers find FadePanel and LevelManager by name, and
    /// the camera object is returned so a screen can add its effects.
    /// </summary>
    static GameObject Common () {
        Animated ("FadePanel");
        Add<LevelManager> ("LevelManager");
        return Add<Camera> ("Main Camera").gameObject;
    }

    /// <summary>
    /// PanelBoost starts inactive, so the dialog and its buttons stay hidden from Find and the
    /// frame loop until it is activated; the watch-ads button sits at root and is visible at once.
    /// </summary>
    static void BoostDialog () {
        GameObject o = Animated ("DialogBoost", Make ("PanelBoost", null, false));
        DialogBoost dialog = o.AddComponent<DialogBoost> ();
        dialog.panelBoost = o.transform.parent.gameObject;
        dialog.buttonWatchAds = MakeButton ("ButtonWatchAdsForBoost", null, dialog.ShowDialogBoost).gameObject;
        dialog.titleTXT = Add<Text> ("BoostTitle", o).gameObject;
        // One button per entry of PreferencesGetter.boosts, in that order, named e.g.
        // Button_70seconds; a click calls OnClickBoost and then Billing.Pay with a one-based
        // index, e.g. 4 for the fourth entry, answered on the dialog's object.
        GameObject[] buttons = PreferencesGetter.boosts.Select ((boost, i) => MakeButton ("Button_" + boost, o,
            () => dialog.OnClickBoost (boost), () => Billing.Pay (o, i + 1)).gameObject).ToArray ();
        // These seven fields depend on boosts holding at least seven entries in this order.
        dialog.button_70seconds = buttons[0];
        dialog.button_100seconds = buttons[1];
        dialog.button_120seconds = buttons[2];
        dialog.button_from5 = buttons[3];
        dialog.button_from10 = buttons[4];
        dialog.button_from20 = buttons[5];
        dialog.button_combo = buttons[6];
        dialog.button_cancel = MakeButton ("ButtonCancel", o, dialog.CloseDialogBoost).gameObject;
        Make ("Boost").AddComponent<Boost> ();
    }

    static void MainMenu () {
        GameObject camera = Common ();
        camera.AddComponent<Sharpen> ();
        camera.AddComponent<Technicolor> ();
        camera.AddComponent<WhiteBalance> ();
        camera.AddComponent<VintageFast> ().Filter = Vintage.InstragramFilter.Aden;
        // Once MusicManager's Awake marks it kept, Persistent Music survives screen loads, so
        // returning to the menu finds it here and builds no second one.
        if (!GameObject.Find ("Persistent Music")) {
            GameObject music = Make ("Persistent Music");
            music.AddComponent<AudioSource> ();
            music.AddComponent<MusicManager> ().levelMusicCangeArray = new[] { Clip ("music") };
        }
        animationUIController_menu menu = Add<animationUIController_menu> ("AnimationUIHandler");
        menu.levelManager = GameObject.Find ("LevelManager");
        menu.fadePanel = GameObject.Find ("FadePanel");
        menu.timeChangeLevel = 0.5f;
        menu.logo = Animated ("Logo");
        menu.playBT = MakeButton ("ButtonPlay", null, () => menu.AnimateOutUI ("01a_Play")).gameObject;
        menu.optionsBT = MakeButton ("ButtonOptions", null, () => menu.AnimateOutUI ("01b_Options")).gameObject;
        menu.statsBT = MakeButton ("ButtonStats", null, () => menu.AnimateOutUI ("01c_Stats")).gameObject;
        BoostDialog ();
    }

    static void Play () {
        GameObject camera = Common ();
        camera.AddComponent<HueSaturationValue> ();
        camera.AddComponent<ScreensColorization> ();
        Countdown timer = Add<Countdown> ("Timer");
        timer.gameObject.AddComponent<Text> ();
        // Grid.Start finds this timer with FindObjectOfType and starts it, so it must exist and be
        // active on this screen.
        timer.seconds = 60;
        GameObject grid = Make ("Grid");
        grid.AddComponent<Grid> ().cells = Enumerable.Range (1, 9).Select (i => Add<Text> ("Cell" + i, grid)).ToArray ();
        GameObject indicator = Animated ("NumberIndicator");
        indicator.AddComponent<Text> ();
        indicator.AddComponent<NumberIndicator> ();

        PauseMenuHandler pause = Add<PauseMenuHandler> ("PauseMenu");
        pause.pauseBT = MakeButton ("ButtonPause", null, pause.OnPauseBTPressed);
        pause.messageText = Add<Text> ("Message");
        // These three buttons get no listeners here, and the same objects are shared by the bonus
        // handler and the pause menu.
        Button[] bonuses = { MakeButton ("ToolFreez", null), MakeButton ("ToolSkip", null), MakeButton ("ToolMultiply", null) };
        Make ("SpecialBonuses").AddComponent<UnlockSpecialBonusHandler> ().bonuses = bonuses;
        pause.toolFreez = bonuses[0].gameObject;
        pause.toolSkip = bonuses[1].gameObject;
        pause.toolMultiply = bonuses[2].gameObject;
        // All four sprite fields point at one shared array of two blank sprites.
        pause.sprites_pauseBT = pause.sprites_buttonPrimary = pause.sprites_buttonSecondary = pause.sprites_backGround = Sprites (2);
        // PanelDialog starts inactive, so its buttons cannot be clicked until it is activated.
        pause.panelDialog = Make ("PanelDialog", null, false);
        pause.dialog_dialogMenu = Animated ("DialogMenu", pause.panelDialog);
        pause.dialog_dialogMenu.AddComponent<Image> ();
        pause.dialog_Text = Add<Text> ("DialogText", pause.dialog_dialogMenu);
        pause.dialog_continueBT = MakeButton ("ButtonContinue", pause.dialog_dialogMenu, pause.OnContinuePressed);
        // The button object holds no Text itself, so GetComponentInChildren returns its Label
        // child.
        pause.continue_Text = pause.dialog_continueBT.GetComponentInChildren<Text> ();
        pause.dialog_newBT = MakeButton ("ButtonNewGame", pause.dialog_dialogMenu, pause.OnNewGamePressed);
        pause.newGame_Text = pause.dialog_newBT.GetComponentInChildren<Text> ();
        pause.dialog_quit = MakeButton ("ButtonQuit", pause.dialog_dialogMenu, pause.OnQuitPressed);
        pause.quit_Text = pause.dialog_quit.GetComponentInChildren<Text> ();
    }

    /// <summary>
    /// Shared by Options and Credits: both use this controller type with a Conteiner object that
    /// holds their buttons.
    /// </summary>
    static animationUIController_options OptionsController () {
        Common ();
        animationUIController_options options = Add<animationUIController_options> ("AnimationUIHandler");
        options.conteiner = Animated ("Conteiner");
        options.fadePanel = GameObject.Find ("FadePanel");
        options.levelManager = GameObject.Find ("LevelManager");
        options.timeChangeLevel = 0.5f;
        return options;
    }

    static void Options () {
        animationUIController_options options = OptionsController ();
        buttonSoundHandler sounds = Add<buttonSoundHandler> ("ButtonSoundHandler");
        sounds.soundButton = Clip ("button");
        sounds.soundToggle = Clip ("toggle");
        sounds.gameObject.AddComponent<Options_UI_textSetter> ();
        foreach (string name in new[] { "ButtonMusic", "ButtonSounds", "ButtonNight", "ButtonGameServices" }) {
            GameObject button = null;
            // The variable is declared before the lambda and assigned after, so the lambda reads
            // the button object at click time; each iteration has its own variable, so every
            // button toggles itself.
            button = MakeButton (name, options.conteiner, () => sounds.ToogleSound (button)).gameObject;
        }
        // Each remaining button plays the button sound first and then runs its action.
        MakeButton ("ButtonRate", options.conteiner, sounds.ReproduceSound, options.OnRatePressed);
        MakeButton ("ButtonNoAds", options.conteiner, sounds.ReproduceSound, options.OnNoAdsPressed);
        MakeButton ("ButtonCredits", options.conteiner, sounds.ReproduceSound, () => options.AnimateOutUI ("01d_Credits"));
        MakeButton ("ButtonBack", options.conteiner, sounds.ReproduceSound, () => options.AnimateOutUI ("00_Main"));
    }

    static void Credits () {
        animationUIController_options options = OptionsController ();
        MakeButton ("ButtonBack", options.conteiner, () => options.AnimateOutUI ("01b_Options"));
    }

    static void Stats () {
        Common ();
        animationUIController_stats stats = Add<animationUIController_stats> ("AnimationUIHandler");
        stats.conteiner = Animated ("Conteiner");
        stats.fadePanel = GameObject.Find ("FadePanel");
        stats.levelManager = GameObject.Find ("LevelManager");
        stats.timeChangeLevel = 0.5f;
        MakeButton ("ButtonBack", stats.conteiner, () => stats.AnimateOutUI ("00_Main"));
    }

    static void Tutorial01 () {
        Common ();
        animationUIController_tutorial01 tutorial = Add<animationUIController_tutorial01> ("AnimationUIHandler");
        tutorial.levelManager = GameObject.Find ("LevelManager");
        tutorial.fadePanel = GameObject.Find ("FadePanel");
        tutorial.messageTXT = Animated ("Message");
        tutorial.messageTXT.AddComponent<Text> ();
        tutorial.sprites_button_primary = Sprites (4);
        tutorial.buttonSound = Clip ("button");
        tutorial.timeChangeLevel = 0.5f;
        // 03g_Tutorial07 is the only tutorial step registered after this one.
        tutorial.startBT = MakeButton ("ButtonStart", null, () => tutorial.AnimateOutUI ("03g_Tutorial07")).gameObject;
    }

    static void Tutorial07 () {
        Common ();
        animationUIController_tutorial07 tutorial = Add<animationUIController_tutorial07> ("AnimationUIHandler");
        tutorial.levelManager = GameObject.Find ("LevelManager");
        tutorial.fadePanel = GameObject.Find ("FadePanel");
        tutorial.messageTXT = Animated ("Message");
        tutorial.messageTXT.AddComponent<Text> ();
        tutorial.sprites_button_primary = Sprites (4);
        tutorial.buttonSound = Clip ("button");
        tutorial.timeChangeLevel = 0.5f;
        tutorial.pan = Make ("Pan");
        tutorial.startBT = MakeButton ("ButtonStart", null, tutorial.LunchMainFromTut).gameObject;
        MakeButton ("ButtonMenu", null, tutorial.ShowMenu);
    }

    static void Lose () {
        Common ();
        animationUIController_lose lose = Add<animationUIController_lose> ("AnimationUIHandler");
        lose.levelManager = GameObject.Find ("LevelManager");
        lose.container = Animated ("Container");
        lose.cup = Animated ("Cup", lose.container);
        lose.gameOverTXT = Add<Text> ("GameOver", lose.container);
        lose.pointsTXT = Add<Text> ("Points", lose.container);
        lose.targetTXT = Add<Text> ("Target", lose.container);
        lose.audioClip_bestScore = Clip ("best_score");
        lose.timeToLoadNewScene = 0.5f;
        lose.buttonNewGame = MakeButton ("ButtonNewGame", lose.container, lose.NewGame);
        lose.buttonShare = MakeButton ("ButtonShare", lose.container, lose.ShareReplay);
        lose.buttonBackToMain = MakeButton ("ButtonMenu", lose.container, lose.MenuGame);
        // The lose screen also gets the boost dialog, built as on the menu.
        BoostDialog ();
    }
}

/*
 * xUnit tests that drive the whole game through a text command harness and check both what it
 * prints and the static state left behind. The constructor resets the shared statics, saved prefs
 * and scene objects, then opens the program, and xUnit builds a new instance for each test. Run
 * feeds commands to Program.Do and returns only the text those commands printed. The tests then
 * look for animation triggers, sounds and links in that text, and compare scene names, saved prefs
 * and component fields. Timing is driven by "wait" commands, so most checks come in pairs: one
 * right after an action and one after enough simulated time for its animation or scene load.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Colorful;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {

    /// <summary>
    /// The tests share these statics, so each one is reset here; without that, one test's toggles,
    /// prefs or objects would carry into the next. Gamma is restored because the last test switches
    /// to Linear.
    /// </summary>
    public GameTests () {
        Engine.objects.Clear ();
        PlayerPrefs.DeleteAll ();
        PreferencesGetter.isMusicOn = PreferencesGetter.isSoundsOn = true;
        PreferencesGetter.isNightThemeOn = false;
        GameStatus.animationRunning = false;
        QualitySettings.activeColorSpace = ColorSpace.Gamma;
        Program.Open ();
    }

    /// <summary>
    /// A new writer is set on each call, so the result holds only this batch's output; the
    /// per-batch counts in the tests rely on that.
    /// </summary>
    static string Run (params string[] commands) {
        StringWriter output = new StringWriter ();
        Console.SetOut (output);
        foreach (string command in commands) {
            Program.Do (command);
        }
        return output.ToString ();
    }

    /// <summary>
    /// The named object must exist: the tests treat a null from GameObject.Find as absent, and
    /// GetComponent on that null throws and fails the test.
    /// </summary>
    static T Find<T> (string name) where T : Component {
        return GameObject.Find (name).GetComponent<T> ();
    }

    /// <summary>
    /// Returns the first Text under the button, which the tests use as its visible label, such as
    /// "On" or "Off".
    /// </summary>
    static string Label (string button) {
        return GameObject.Find (button).GetComponentInChildren<Text> ().text;
    }

    /// <summary>
    /// Regex.Escape makes the part literal, and matches are substrings, so "conteiner_out" also
    /// counts inside "conteiner_out2".
    /// </summary>
    static int Count (string text, string part) {
        return Regex.Matches (text, Regex.Escape (part)).Count;
    }

    /// <summary>
    /// A missing key gives GetInt's default of 0, so a boost that was never set reads as inactive.
    /// </summary>
    static bool BoostActive (string boost) {
        return PlayerPrefs.GetInt ("boost_" + boost) == 1;
    }

    [Fact]
    public void GameOpensOnTheMainMenuWithMusic () {
        string output = Run ("load 00_Main", "click ButtonWatchAdsForBoost", "wait 0.1");
        Assert.Contains ("screen 00_Main", output);
        Assert.True (Find<AudioSource> ("Persistent Music").isPlaying);
        Assert.Equal (StringsHandler.boost_title_list[LanguagesDetector.languageToUse], Find<Text> ("BoostTitle").text);
    }

    [Fact]
    public void MainMenuAnimatesOutThenLoads () {
        string output = Run ("click ButtonPlay");
        foreach (string trigger in new[] { "fade_out on FadePanel", "options_out", "stats_out", "logo_out", "play_out on ButtonPlay", "play_out on ButtonWatchAdsForBoost" }) {
            Assert.Contains (trigger, output);
        }
        // The load is deferred: right after the click the scene is unchanged, and only the
        // half-second wait brings in 01a_Play.
        Assert.Equal ("00_Main", Application.loadedLevelName);
        Run ("wait 0.5");
        Assert.Equal ("01a_Play", Application.loadedLevelName);

        Run ("load 00_Main");
        // With the boost button inactive, leaving the menu must not animate it.
        GameObject.Find ("ButtonWatchAdsForBoost").SetActive (false);
        Assert.DoesNotContain ("ButtonWatchAdsForBoost", Run ("click ButtonStats", "wait 0.5"));
        Assert.Equal ("01c_Stats", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsAndCreditsGoBackOncePerEscape () {
        Assert.Contains ("conteiner_out2", Run ("click ButtonOptions", "wait 0.5", "click ButtonCredits", "key escape"));
        Run ("wait 0.5");
        Assert.Equal ("01d_Credits", Application.loadedLevelName);
        // Two escapes in one batch emit a single conteiner_out2, so the second press during the
        // outgoing animation does nothing.
        Assert.Equal (1, Count (Run ("key escape", "key escape"), "conteiner_out2"));
        Run ("wait 0.5");
        Assert.Equal ("01b_Options", Application.loadedLevelName);
        // Leaving Options uses "conteiner_out on", not the "2" variant used from Credits, and
        // returns to the main menu.
        string output = Run ("key escape", "wait 0.5");
        Assert.Contains ("conteiner_out on", output);
        Assert.Equal ("00_Main", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsOpenStoreLinks () {
        Run ("load 01b_Options");
        Assert.Contains ("open " + SocialLinks.rateLink, Run ("click ButtonRate"));
        Assert.Contains ("open " + SocialLinks.appPurchaseLink, Run ("click ButtonNoAds"));
    }

    [Fact]
    public void OptionTogglesKeepSavedAndInMemorySettingsTogether () {
        Run ("load 01b_Options");
        Assert.Equal ("On", Label ("ButtonMusic"));

        // One click updates the in-memory flag and the saved pref together and stops the
        // persistent music.
        Run ("click ButtonMusic");
        Assert.False (PreferencesGetter.isMusicOn);
        Assert.False (PlayerPrefsManager.GetMusicStatus ());
        Assert.False (Find<AudioSource> ("Persistent Music").isPlaying);
        Assert.Equal ("Off", Label ("ButtonMusic"));
        // These checks pair colour index 1 with the day theme and index 0 with night, as in the
        // tutorial checks below.
        Assert.Equal (GameStatus.warningColor[1], Find<Text> ("ButtonMusicLabel").color);
        Assert.Contains ("music music plays", Run ("click ButtonMusic"));

        // The toggle sound plays because sounds were on at the moment of the click; the second
        // click, made with sounds off, prints nothing.
        Assert.Contains ("sound toggle", Run ("click ButtonSounds"));
        Assert.Equal (PreferencesGetter.isSoundsOn, PlayerPrefsManager.GetSoundStatus ());
        Assert.Equal ("Off", Label ("ButtonSounds"));
        Assert.DoesNotContain ("sound", Run ("click ButtonSounds"));

        Run ("click ButtonNight");
        Assert.True (PreferencesGetter.isNightThemeOn);
        Assert.True (PlayerPrefsManager.GetNightThemeStatus ());
        Assert.Equal ("On", Label ("ButtonNight"));
        Assert.Equal (GameStatus.correctSequenceColor[0], Find<Text> ("ButtonMusicLabel").color);

        Run ("click ButtonGameServices");
        Assert.Equal ("GameServices", Label ("ButtonGameServices"));
    }

    [Fact]
    public void ClickSoundOnlyWithSoundsOnAndNoAnimation () {
        Run ("load 01b_Options");
        // The click sound plays only when sounds are on and no animation is running; each of the
        // other two cases suppresses it.
        Assert.Contains ("sound button", Run ("click ButtonRate"));
        GameStatus.animationRunning = true;
        Assert.DoesNotContain ("sound button", Run ("click ButtonRate"));
        GameStatus.animationRunning = false;
        PreferencesGetter.isSoundsOn = false;
        Assert.DoesNotContain ("sound button", Run ("click ButtonRate"));
    }

    [Fact]
    public void StatsAnimatesOutThenLoads () {
        string output = Run ("load 01c_Stats", "click ButtonBack");
        Assert.Contains ("fade_out", output);
        Assert.Contains ("conteiner_out on", output);
        Run ("wait 0.5");
        Assert.Equal ("00_Main", Application.loadedLevelName);
    }

    [Fact]
    public void FirstTutorialFollowsTheThemeAndLeaves () {
        Run ("load 03a_Tutorial01");
        Button start = Find<Button> ("ButtonStart");
        // In the day theme the start button uses sprites 2 (normal) and 3 (pressed); under night
        // it uses sprite 0.
        Sprite[] sprites = Find<animationUIController_tutorial01> ("AnimationUIHandler").sprites_button_primary;
        Assert.Equal (sprites[2], start.image.sprite);
        Assert.Equal (sprites[3], start.spriteState.pressedSprite);
        Assert.Equal (GameStatus.defaultColor[1], Find<Text> ("Message").color);

        PreferencesGetter.isNightThemeOn = true;
        // Reloaded so the check sees a scene set up with the night flag on.
        Run ("load 03a_Tutorial01");
        Assert.Equal (Find<animationUIController_tutorial01> ("AnimationUIHandler").sprites_button_primary[0], Find<Button> ("ButtonStart").image.sprite);
        Assert.Equal (GameStatus.labelOnPrimaryButtonColor[0], Find<Text> ("ButtonStartLabel").color);

        string output = Run ("click ButtonStart");
        foreach (string part in new[] { "sound button", "fade_out", "text_out", "play_out" }) {
            Assert.Contains (part, output);
        }
        PreferencesGetter.isSoundsOn = false;
        // With sounds off, no output line mentions a sound, and the first tutorial leads straight
        // to the seventh.
        Assert.DoesNotContain ("sound", Run ("load 03a_Tutorial01", "click ButtonStart", "wait 0.5"));
        Assert.Equal ("03g_Tutorial07", Application.loadedLevelName);
    }

    [Fact]
    public void LastTutorialReturnsToTheMainMenu () {
        PreferencesGetter.isNightThemeOn = true;
        Run ("load 03g_Tutorial07");
        Assert.Equal (Find<animationUIController_tutorial07> ("AnimationUIHandler").sprites_button_primary[0], Find<Button> ("ButtonStart").image.sprite);
        Run ("click ButtonStart");
        // Pan is gone at once on the click, before the scene load that follows the wait.
        Assert.Null (GameObject.Find ("Pan"));
        Run ("wait 0.5");
        Assert.Equal ("00_Main", Application.loadedLevelName);
        Run ("load 03g_Tutorial07", "click ButtonMenu", "wait 0.5");
        Assert.Equal ("00_Main", Application.loadedLevelName);
    }

    /// <summary>
    /// Points and target are globals that Game Over reads when it loads, so they are set first; the
    /// load's output is returned so sounds played at load can be checked.
    /// </summary>
    static string Lose (int points, int target) {
        Points.gamePoints = points;
        GameStatus.target = target;
        return Run ("load 02_Lose");
    }

    [Fact]
    public void GameOverSavesRecordsAndLeaves () {
        // With no saved records, 50 points and target 4 become the bests, yet neither the cup nor
        // the best_score feedback appears.
        string output = Lose (50, 4);
        Assert.Equal ("50 " + StringsHandler.points_list[LanguagesDetector.languageToUse], Find<Text> ("Points").text);
        Assert.Equal ("4", Find<Text> ("Target").text);
        Assert.Equal (50, PlayerPrefsManager.GetBestPoints ());
        Assert.Equal (4, PlayerPrefsManager.GetBestTarget ());
        Assert.Equal (GameStatus.gameOverLabelDefault, Find<Text> ("GameOver").text);
        Assert.Null (GameObject.Find ("Cup"));
        Assert.DoesNotContain ("best_score", output);

        // A click straight after loading prints nothing; after a one-second wait two escapes give
        // exactly one fade_out.
        Assert.DoesNotContain ("fade_out", Run ("click ButtonNewGame"));
        Assert.Equal (1, Count (Run ("wait 1", "key escape", "key escape"), "fade_out"));
        Run ("wait 0.5");
        Assert.Equal ("00_Main", Application.loadedLevelName);

        Lose (50, 4);
        // Only the first action after the wait takes effect: one conteiner_out, and the scene ends
        // on 01a_Play.
        Assert.Equal (1, Count (Run ("wait 1", "click ButtonNewGame", "key escape", "click ButtonMenu", "wait 0.5"), "conteiner_out"));
        Assert.Equal ("01a_Play", Application.loadedLevelName);
    }

    [Fact]
    public void GameOverFeedbackOnlyAboveAnOldBestOfOne () {
        // Example: 1 then 5 gives the plain label, since the old best was only 1; 9 after a best
        // of 5 shows the best-score label, plays its sound and shakes the cup.
        Lose (1, 1);
        Lose (5, 2);
        Assert.Equal (GameStatus.gameOverLabelDefault, Find<Text> ("GameOver").text);

        string output = Lose (9, 2);
        Assert.Equal (StringsHandler.bestScore_list[LanguagesDetector.languageToUse], Find<Text> ("GameOver").text);
        Assert.Contains ("sound best_score", output);
        Assert.Contains ("shake on Cup", Run ("wait 0.5"));

        // Target 3 beats the best target of 2, so the top-level label wins, and 20 is still saved
        // as the best points.
        Lose (20, 3);
        Assert.Equal (StringsHandler.lb_topLevel_list[LanguagesDetector.languageToUse], Find<Text> ("GameOver").text);
        Assert.Equal (20, PlayerPrefsManager.GetBestPoints ());
    }

    [Fact]
    public void PauseMenuPausesContinuesAndIgnoresASecondPause () {
        Run ("load 01a_Play", "wait 0.1");
        Assert.Equal (StringsHandler.makeAPause_list[LanguagesDetector.languageToUse], Find<PauseMenuHandler> ("PauseMenu").dialog_Text.text);
        Assert.Contains ("appear on DialogMenu", Run ("click ButtonPause"));
        Assert.True (GameStatus.isPause);
        Assert.False (Find<Image> ("ButtonPause").enabled);
        Assert.Null (GameObject.Find ("ToolFreez"));
        // The timer must not move during a 0.2 second wait while paused, and the second pause
        // click shows nothing.
        float seconds = Find<Countdown> ("Timer").seconds;
        Assert.DoesNotContain ("appear", Run ("click ButtonPause", "wait 0.2"));
        Assert.Equal (seconds, Find<Countdown> ("Timer").seconds);

        Assert.Contains ("disappear on DialogMenu", Run ("click ButtonContinue"));
        // The pause stays on until the 0.35 second closing animation ends; only then do the tools
        // come back and the dialog panel go.
        Assert.True (GameStatus.isPause);
        Run ("wait 0.35");
        Assert.False (GameStatus.isPause);
        Assert.NotNull (GameObject.Find ("ToolFreez"));
        Assert.Null (GameObject.Find ("PanelDialog"));
    }

    [Fact]
    public void PauseMenuNewGameAndQuit () {
        Run ("load 01a_Play", "wait 0.1");
        GameStatus.target = 5;
        Points.gamePoints = 30;
        Find<HueSaturationValue> ("Main Camera").MasterHue = 40;
        Run ("click ButtonPause", "click ButtonNewGame");
        // The reset waits for the dialog to close: target, points, hue, the skip tool and the
        // indicator change only after 0.35 seconds.
        Assert.Equal (5, GameStatus.target);
        Assert.Contains ("first_time on NumberIndicator", Run ("wait 0.35"));
        Assert.Equal (1, GameStatus.target);
        Assert.Equal (0, Points.gamePoints);
        Assert.Equal (0, Find<HueSaturationValue> ("Main Camera").MasterHue);
        Assert.False (Find<Button> ("ToolSkip").enabled);
        Assert.Equal ("1", Find<Text> ("NumberIndicator").text);

        // Quitting clears the active boost and loads the main menu with no wait.
        PreferencesGetter.activeABoots ("form10");
        Run ("click ButtonPause", "click ButtonQuit");
        Assert.Equal ("00_Main", Application.loadedLevelName);
        Assert.False (BoostActive ("form10"));
    }

    [Fact]
    public void BoostShopShowsAndClosesAndUnpaidActivatesNothing () {
        Assert.Contains ("appear on DialogBoost", Run ("click ButtonWatchAdsForBoost"));
        Run ("wait 0.1");
        // Index 7 of the boost names labels Button_combo, and billing item 7 activates "combo"
        // below.
        Assert.Equal (StringsHandler.boost_name_7_list[LanguagesDetector.languageToUse], Label ("Button_combo"));
        // Clicking without a billing answer activates nothing and keeps the menu loaded.
        Run ("click Button_combo", "wait 1");
        Assert.False (BoostActive ("combo"));
        Assert.Equal ("00_Main", Application.loadedLevelName);
        Assert.Contains ("disappear on DialogBoost", Run ("click ButtonCancel"));
        Assert.NotNull (GameObject.Find ("PanelBoost"));
        Run ("wait 0.35");
        Assert.Null (GameObject.Find ("PanelBoost"));
    }

    [Fact]
    public void PaidBoostStartsPlayFromMainAndGameOver () {
        Run ("click ButtonWatchAdsForBoost", "wait 0.1");
        // A successful billing answer turns the boost on at once; its dialog then starts play from
        // the current screen after 0.35 seconds.
        Billing.Answer (GameObject.Find ("DialogBoost"), 7, true);
        Assert.True (BoostActive ("combo"));
        Assert.Contains ("play_out on ButtonPlay", Run ("wait 0.35"));
        Run ("wait 0.5");
        Assert.Equal ("01a_Play", Application.loadedLevelName);

        Run ("load 02_Lose", "click ButtonWatchAdsForBoost", "wait 0.1");
        Billing.Answer (GameObject.Find ("DialogBoost"), 2, true);
        Assert.True (BoostActive ("100seconds"));
        Assert.Contains ("conteiner_out on Container", Run ("wait 0.35"));
        Run ("wait 0.5");
        Assert.Equal ("01a_Play", Application.loadedLevelName);
    }

    [Fact]
    public void BoostsAreClearedWhenGameOverLoads () {
        // All boosts are turned on, and loading Game Over must clear every one.
        foreach (string boost in PreferencesGetter.boosts) {
            PreferencesGetter.activeABoots (boost);
        }
        Lose (0, 1);
        Assert.DoesNotContain (PreferencesGetter.boosts, BoostActive);
    }

    [Fact]
    public void ColorizationEasesThroughSevenTintsWithoutRepeat () {
        Run ("load 01a_Play", "wait 0.1");
        ScreensColorization colorization = Find<ScreensColorization> ("Main Camera");
        HueSaturationValue effect = Find<HueSaturationValue> ("Main Camera");
        colorization.AssigneColorization ();
        Run ("wait 0.02");
        // One assignment eases the hue: after 0.02 seconds it has moved by only 1.
        Assert.Equal (1, Math.Abs (effect.MasterHue));

        var tints = new System.Collections.Generic.List<Tuple<float, float, float>> ();
        // Eight assignments, each given seven seconds to settle: the first seven give distinct
        // non-zero tints, and the eighth returns to no tint.
        for (int i = 0; i < 8; i++) {
            if (i > 0) {
                colorization.AssigneColorization ();
            }
            Run ("wait 7");
            tints.Add (Tuple.Create (effect.MasterHue, effect.MasterSaturation, effect.MasterValue));
        }
        Assert.Equal (7, tints.Take (7).Distinct ().Count ());
        Assert.DoesNotContain (Tuple.Create (0f, 0f, 0f), tints.Take (7));
        Assert.Equal (Tuple.Create (0f, 0f, 0f), tints[7]);

        colorization.AssigneColorization ();
        Run ("wait 0.1");
        // ResetEverithing brings hue and saturation back to 0 within 0.1 seconds.
        colorization.ResetEverithing ();
        Run ("wait 0.1");
        Assert.Equal (0, effect.MasterHue);
        Assert.Equal (0, effect.MasterSaturation);
    }

    [Fact]
    public void ColourEffectsSetTheirMaterialAndPass () {
        GameObject camera = GameObject.Find ("Main Camera");
        BaseEffect[] effects = { camera.GetComponent<Sharpen> (), camera.GetComponent<Technicolor> (), camera.GetComponent<WhiteBalance> (), camera.GetComponent<VintageFast> () };
        // Enables only the given effect, renders briefly and returns the last material drawn; null
        // means the effect drew nothing.
        Func<BaseEffect, Material> only = effect => {
            foreach (BaseEffect e in effects) {
                e.enabled = e == effect;
            }
            Run ("wait 0.02");
            return Graphics.lastMaterial;
        };

        Sharpen sharpen = camera.GetComponent<Sharpen> ();
        Assert.Same (sharpen.Material, only (sharpen));
        Assert.Equal (1, Graphics.lastPass);
        Assert.Equal (0.6f, sharpen.Material.GetVector ("_Params").x);
        // With strength 0, Sharpen draws nothing.
        sharpen.Strength = 0;
        Assert.Null (only (sharpen));

        Technicolor technicolor = camera.GetComponent<Technicolor> ();
        Assert.Same (technicolor.Material, only (technicolor));
        Assert.Equal (4f, technicolor.Material.GetFloat ("_Exposure"));
        Assert.Equal (0.75f, technicolor.Material.GetVector ("_Balance").x);

        WhiteBalance whiteBalance = camera.GetComponent<WhiteBalance> ();
        Assert.Same (whiteBalance.Material, only (whiteBalance));
        Assert.Equal (new Color (0.5f, 0.5f, 0.5f), whiteBalance.Material.GetColor ("_White"));

        VintageFast vintage = camera.GetComponent<VintageFast> ();
        Assert.Same (vintage.Material, only (vintage));
        Assert.Equal ("Aden", vintage.LookupTexture.name);
        vintage.Filter = Vintage.InstragramFilter.Off;
        Assert.Null (only (vintage));
        Assert.Null (vintage.LookupTexture);

        // Under Linear colour space, a new WhiteBalance's default white differs from the Gamma
        // value of 0.5 checked above.
        QualitySettings.activeColorSpace = ColorSpace.Linear;
        Assert.Equal (0.72974f, camera.AddComponent<WhiteBalance> ().White.r);
    }
}

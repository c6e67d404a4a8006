/*
 * Labels the music, sounds and night-theme buttons from PreferencesGetter's in-memory flags when
 * the screen starts. Each label gets the On or Off string for the device language, coloured with
 * the correct-sequence or warning colour of the current theme. The public setters can refresh one
 * label after its setting changes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes On or Off, in the theme's colours, on the options buttons from the current settings.
/// </summary>
public class Options_UI_textSetter : MonoBehaviour {

    void Start () {
        setTextMusicStatus ();
        setTextSoundsStatus ();
        setTextNightThemeStatus ();
    }

    public void setTextMusicStatus () {
        SetText ("ButtonMusic", PreferencesGetter.isMusicOn);
    }

    public void setTextSoundsStatus () {
        SetText ("ButtonSounds", PreferencesGetter.isSoundsOn);
    }

    public void setTextNightThemeStatus () {
        SetText ("ButtonNight", PreferencesGetter.isNightThemeOn);
    }

    void SetText (string buttonName, bool isOn) {
        // Night theme on picks index 0, matching the night entries of GameStatus's colour arrays.
        int indexColor = PreferencesGetter.isNightThemeOn ? 0 : 1;
        // The button must be active on screen, or Find returns null.
        Text label = GameObject.Find (buttonName).GetComponentInChildren<Text> ();
        if (isOn) {
            label.text = StringsHandler.bt_on_list[LanguagesDetector.languageToUse];
            label.color = GameStatus.correctSequenceColor[indexColor];
        } else {
            label.text = StringsHandler.bt_off_list[LanguagesDetector.languageToUse];
            label.color = GameStatus.warningColor[indexColor];
        }
    }
}

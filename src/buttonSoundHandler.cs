/*
 * Handles clicks on option and menu buttons. ReproduceSound plays a click unless sounds are off or
 * an animation is running. ToogleSound works out which option button was pressed, saves and flips
 * the matching setting, and updates its label, its colour or the music.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays button and toggle sounds and flips the music, sound and night theme settings on the options
/// screen.
/// </summary>
public class buttonSoundHandler : MonoBehaviour {

    public AudioClip soundButton;
    public AudioClip soundToggle;

    public void ReproduceSound() {
        if (PreferencesGetter.isSoundsOn && !GameStatus.animationRunning) {
            PlayAudioClip.PlayClipAt(soundButton, Vector3.zero);
        }
    }
    
    /// <summary>
    /// The toggle sound plays before any flag changes, so switching sounds on is silent while
    /// switching them off still clicks.
    /// </summary>
    public void ToogleSound(GameObject button) {
        if (PreferencesGetter.isSoundsOn) {
            PlayAudioClip.PlayClipAt(soundToggle, Vector3.zero);
        }
        int typeOfToogle = 0;
        // Buttons are matched by comparing them with objects found by name; a button matching none
        // of them falls to the default case, which does nothing.
        if (button == GameObject.Find("ButtonMusic")) {
            typeOfToogle = 1;
        } else if (button == GameObject.Find("ButtonSounds")) {
            typeOfToogle = 2;
        } else if (button == GameObject.Find("ButtonNight")) {
            typeOfToogle = 3;
        } else if (button == GameObject.Find("ButtonGameServices")) {
            typeOfToogle = 4;
        } else {
            typeOfToogle = 0;
        }
        int indexColor;
        // Read before the switch, so the music and sound labels use the theme that was active when
        // the button was pressed.
        if (PreferencesGetter.isNightThemeOn) {
            indexColor = 0;
        } else {
            indexColor = 1;
        }
        switch (typeOfToogle) {
            case 1:
                // The stored preference is written first, and then the in-memory flag is flipped
                // to match it.
                PlayerPrefsManager.SetMusicStatus();
                PreferencesGetter.isMusicOn = !PreferencesGetter.isMusicOn;
                GameObject music = GameObject.Find("Persistent Music");
                if (PreferencesGetter.isMusicOn) {
                    button.GetComponentInChildren<Text>().text = StringsHandler.bt_on_list[LanguagesDetector.languageToUse];
                    button.GetComponentInChildren<Text>().color = GameStatus.correctSequenceColor[indexColor];
                    // Turning music on plays the first clip of the MusicManager's
                    // levelMusicCangeArray; turning it off stops playback.
                    music.GetComponent<MusicManager>().PlayLoadedClip(music.GetComponent<MusicManager>().levelMusicCangeArray[0]);
                } else {
                    button.GetComponentInChildren<Text>().text = StringsHandler.bt_off_list[LanguagesDetector.languageToUse];
                    button.GetComponentInChildren<Text>().color = GameStatus.warningColor[indexColor];
                    music.GetComponent<MusicManager>().StopMusic();
                }
                break;
            case 2:
                PlayerPrefsManager.SetSoundStatus();
                PreferencesGetter.isSoundsOn = !PreferencesGetter.isSoundsOn;
                // Gets the same on/off label and colours as music, but with no audio change.
                if (PreferencesGetter.isSoundsOn) {
                    button.GetComponentInChildren<Text>().text = StringsHandler.bt_on_list[LanguagesDetector.languageToUse];
                    button.GetComponentInChildren<Text>().color = GameStatus.correctSequenceColor[indexColor];
                } else {
                    button.GetComponentInChildren<Text>().text = StringsHandler.bt_off_list[LanguagesDetector.languageToUse];
                    button.GetComponentInChildren<Text>().color = GameStatus.warningColor[indexColor];
                }
                break;

            case 3:
                // The night theme flips as music and sounds do, then every label is rewritten in
                // the new theme's colours.
                PlayerPrefsManager.SetNightThemeStatus();
                PreferencesGetter.isNightThemeOn = !PreferencesGetter.isNightThemeOn;
                FindObjectOfType<Options_UI_textSetter>().setTextMusicStatus();
                FindObjectOfType<Options_UI_textSetter>().setTextNightThemeStatus();
                FindObjectOfType<Options_UI_textSetter>().setTextSoundsStatus();
                break;

            // The game services button is recognised but changes nothing.
            case 4:
                break;
            default:
                break;
        }
    }
}

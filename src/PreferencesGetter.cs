using UnityEngine;

/// <summary>
/// The settings in memory, read from the saved ones when the game starts, and the boosts bought
/// for the next game, saved where play reads them.
/// </summary>
public static class PreferencesGetter {

    public static bool isMusicOn = PlayerPrefsManager.GetMusicStatus ();
    public static bool isSoundsOn = PlayerPrefsManager.GetSoundStatus ();
    public static bool isNightThemeOn = PlayerPrefsManager.GetNightThemeStatus ();

    public static string[] boosts = { "70seconds", "100seconds", "120seconds", "form5", "form10", "form20", "combo" };

    public static void resetBoots () {
        foreach (string boost in boosts) {
            PlayerPrefs.SetInt ("boost_" + boost, 0);
        }
    }

    public static void activeABoots (string boostType) {
        PlayerPrefs.SetInt ("boost_" + boostType, 1);
    }
}

/*
 * Reads and writes settings and records through PlayerPrefs under fixed keys, storing flags as
 * ints where only 1 means on. The Set status methods take no value: each reads the stored flag and
 * writes its opposite. For example, with no saved music key the read defaults to 1, so
 * SetMusicStatus writes 0. None of them updates the copies in PreferencesGetter.
 */
using UnityEngine;

/// <summary>
/// The settings and records saved on the device. Music and sounds are on by default, the night
/// theme off.
/// </summary>
public static class PlayerPrefsManager {

    const string MUSIC_KEY = "music";
    const string SOUNDS_KEY = "sounds";
    const string NIGHT_THEME_KEY = "night_theme";
    const string BEST_POINTS_KEY = "best_points";
    const string BEST_TARGET_KEY = "best_target";

    public static bool GetMusicStatus () {
        return PlayerPrefs.GetInt (MUSIC_KEY, 1) == 1;
    }

    public static bool GetSoundStatus () {
        return PlayerPrefs.GetInt (SOUNDS_KEY, 1) == 1;
    }

    public static bool GetNightThemeStatus () {
        return PlayerPrefs.GetInt (NIGHT_THEME_KEY, 0) == 1;
    }

    public static void SetMusicStatus () {
        PlayerPrefs.SetInt (MUSIC_KEY, GetMusicStatus () ? 0 : 1);
    }

    public static void SetSoundStatus () {
        PlayerPrefs.SetInt (SOUNDS_KEY, GetSoundStatus () ? 0 : 1);
    }

    public static void SetNightThemeStatus () {
        PlayerPrefs.SetInt (NIGHT_THEME_KEY, GetNightThemeStatus () ? 0 : 1);
    }

    public static int GetBestPoints () {
        // Records read 0 when never saved.
        return PlayerPrefs.GetInt (BEST_POINTS_KEY);
    }

    public static void SetBestPoints (int points) {
        PlayerPrefs.SetInt (BEST_POINTS_KEY, points);
    }

    public static int GetBestTarget () {
        return PlayerPrefs.GetInt (BEST_TARGET_KEY);
    }

    public static void SetBestTarget (int target) {
        PlayerPrefs.SetInt (BEST_TARGET_KEY, target);
    }
}

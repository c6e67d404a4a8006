/*
 * Static fields here last for the whole run, across screen loads, and any script reads or changes
 * them directly; none is reset between games unless a script does it.
 */
using UnityEngine;

/// <summary>
/// The state of the game shared by its screens. Colour arrays are indexed 0 for night and 1 for day.
/// </summary>
public static class GameStatus {

    public static Color[] defaultColor = { new Color (0.93f, 0.93f, 0.93f), new Color (0.2f, 0.2f, 0.25f) };
    public static Color[] labelOnPrimaryButtonColor = { new Color (0.1f, 0.1f, 0.15f), new Color (1f, 1f, 1f) };
    public static Color[] labelOnSecondaryButtonColor = { new Color (0.93f, 0.93f, 0.93f), new Color (0.2f, 0.2f, 0.25f) };
    public static Color[] correctSequenceColor = { new Color (0.4f, 0.85f, 0.5f), new Color (0.15f, 0.65f, 0.3f) };
    public static Color[] warningColor = { new Color (1f, 0.45f, 0.4f), new Color (0.85f, 0.2f, 0.2f) };
    public static Color[] gameOverTopColor = { new Color (1f, 0.8f, 0.3f), new Color (0.9f, 0.6f, 0.1f) };
    public static Color[] pointsColor = { new Color (0.5f, 0.75f, 1f), new Color (0.2f, 0.45f, 0.8f) };

    /// <summary>
    /// Countdown sets this true when it stops and false when it starts.
    /// </summary>
    public static bool isPause;
    public static bool isBonusSoundRunning;
    public static bool animationRunning;
    /// <summary>
    /// Starts at 1, and Grid.ResumeEveryThing sets it back to 1 for each new game.
    /// </summary>
    public static int target = 1;
    public static string gameOverLabelDefault = "Game over";
}

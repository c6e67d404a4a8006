/*
 * Loads a screen by name; the popup method always returns to 00_Main.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public void LoadLevel (string name) {
        Application.LoadLevel (name);
    }

    public void LoadMainFromPopUp () {
        LoadLevel ("00_Main");
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play timer: counts its seconds down while running and shows them.
/// </summary>
public class Countdown : MonoBehaviour {

    public float seconds;
    private bool running;

    void Update () {
        if (running && seconds > 0) {
            seconds -= Time.deltaTime;
            GetComponent<Text> ().text = ((int)seconds).ToString ();
        }
    }

    public void StopCountDown () {
        running = false;
        GameStatus.isPause = true;
    }

    public void StartCountDown () {
        running = true;
        GameStatus.isPause = false;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play grid: its cells hold the numbers dealt. A game starts when the play screen opens.
/// </summary>
public class Grid : MonoBehaviour {

    public Text[] cells;

    void Start () {
        ResumeEveryThing ();
    }

    public void RegenerateGridAfterPause () {
        foreach (Text cell in cells) {
            cell.text = Random.Range (1, 10).ToString ();
        }
    }

    public void ResumeEveryThing () {
        Points.gamePoints = 0;
        GameStatus.target = 1;
        RegenerateGridAfterPause ();
        FindObjectOfType<Countdown> ().StartCountDown ();
    }
}

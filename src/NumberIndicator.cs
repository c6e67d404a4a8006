using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level to reach; the game's first one has its own opening animation.
/// </summary>
public class NumberIndicator : MonoBehaviour {

    private bool isFirstTime;

    public void SetIsFirstTime () {
        isFirstTime = true;
    }

    public void StartToAnimate () {
        GetComponent<Text> ().text = GameStatus.target.ToString ();
        GetComponent<Animator> ().SetTrigger (isFirstTime ? "first_time" : "next_target");
        isFirstTime = false;
    }
}

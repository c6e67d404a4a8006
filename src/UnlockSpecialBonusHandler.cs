using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The special bonuses of play: locked again when a game starts anew.
/// </summary>
public class UnlockSpecialBonusHandler : MonoBehaviour {

    public Button[] bonuses;

    public void ResetAll () {
        foreach (Button bonus in bonuses) {
            bonus.enabled = false;
        }
    }
}

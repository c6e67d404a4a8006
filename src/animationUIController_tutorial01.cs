/*
 * Drives the first tutorial screen. Start colours the message and the start button for the night
 * or day theme. AnimateOutUI plays a click sound if sounds are on, animates the text, button and
 * fade out, and then loads the chosen scene after timeChangeLevel seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class animationUIController_tutorial01 : MonoBehaviour {
   
    public Sprite[] sprites_button_primary;

    public GameObject startBT;

    public GameObject messageTXT;

    public GameObject levelManager;
    public GameObject fadePanel;

    private string sceneToLoad;
    public float timeChangeLevel;
    public AudioClip buttonSound;

    /// <summary>
    /// 0 for the night theme, 1 for the day theme.
    /// </summary>
    private int indexColor;
    
    // Use this for initialization
    void Start () {
        if (PreferencesGetter.isNightThemeOn) {
            indexColor = 0;
        } else {
            indexColor = 1;
        }

        messageTXT.GetComponent<Text>().color = GameStatus.defaultColor[indexColor];

        SetButtonUI(startBT.GetComponent<Button>());
    }

    /*Metodos de gets e sets*/
    public void SetSceneToLoad(string scene) {
        sceneToLoad = scene;
    }

    public string GetSceneToLoad() {
        return sceneToLoad;
    }

    public void AnimateOutUI(string sceneToCall) {
        if (PreferencesGetter.isSoundsOn) {
            PlayAudioClip.PlayClipAt(buttonSound, startBT.transform.position);
        }
        SetSceneToLoad(sceneToCall);

        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");
        messageTXT.GetComponent<Animator>().SetTrigger("text_out");
        startBT.GetComponent<Animator>().SetTrigger("play_out");
        Invoke("LoadScene", timeChangeLevel);
    }

    public void SetButtonUI(Button bt) {
        SpriteState spriteState = new SpriteState();
        // Night uses sprites 0 and 1, and day uses 2 and 3, so the array needs at least four
        // entries. The first of each pair serves as the normal, highlighted and disabled sprite,
        // and the second as the pressed one.
        int button_level_index = indexColor;
        if(indexColor==1) {
            button_level_index = 2;
        }
        spriteState.disabledSprite = sprites_button_primary[button_level_index];
        spriteState.highlightedSprite = sprites_button_primary[button_level_index];
        spriteState.pressedSprite = sprites_button_primary[button_level_index + 1];
        bt.image.sprite = sprites_button_primary[button_level_index];
        bt.spriteState = spriteState;
        // The label colour is indexed by theme, not by sprite index.
        bt.GetComponentInChildren<Text>().color = GameStatus.labelOnPrimaryButtonColor[indexColor];
    }


    public void LoadScene() {
        levelManager.GetComponent<LevelManager>().LoadLevel(GetSceneToLoad());
    }

}

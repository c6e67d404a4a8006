/*
 * Drives the last tutorial screen with the same theme setup and exit sequence as the first
 * tutorial, but adds two ways out to the main menu. ShowMenu just runs AnimateOutUI with the main
 * scene. LunchMainFromTut also logs completion and hides pan before fading out. Both load the
 * scene after timeChangeLevel seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class animationUIController_tutorial07 : MonoBehaviour {
   
    public Sprite[] sprites_button_primary;

    public GameObject startBT;

    public GameObject messageTXT;

    public GameObject levelManager;
    public GameObject fadePanel;
    /// <summary>
    /// Deactivated only when the tutorial is completed through LunchMainFromTut.
    /// </summary>
    public GameObject pan;

    private string sceneToLoad;
    public float timeChangeLevel;
    public AudioClip buttonSound;
    /// <summary>
    /// 0 selects the night colours and 1 the day colours.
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

    public void ShowMenu() {
        AnimateOutUI("00_Main");
    }


    public void LunchMainFromTut() {
        print("FUNNELS: complete tutorial");
        if (PreferencesGetter.isSoundsOn) {
            PlayAudioClip.PlayClipAt(buttonSound, startBT.transform.position);
        }
        // Hidden at once, before the fade starts, while the other elements animate out.
        this.pan.SetActive(false);
        SetSceneToLoad("00_Main");

        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");
        messageTXT.GetComponent<Animator>().SetTrigger("text_out");
        startBT.GetComponent<Animator>().SetTrigger("play_out");
        // Uses the same delay as AnimateOutUI, so LoadScene reads the main scene set above.
        Invoke("LoadScene", timeChangeLevel);
    }

    public void SetButtonUI(Button bt) {
        SpriteState spriteState = new SpriteState();
        // Theme 0 maps to sprites 0 and 1, and theme 1 to sprites 2 and 3; the second of each pair
        // is shown while pressed.
        int button_level_index = indexColor;
        if (indexColor == 1) {
            button_level_index = 2;
        }
        spriteState.disabledSprite = sprites_button_primary[button_level_index];
        spriteState.highlightedSprite = sprites_button_primary[button_level_index];
        spriteState.pressedSprite = sprites_button_primary[button_level_index + 1];
        bt.image.sprite = sprites_button_primary[button_level_index];
        bt.spriteState = spriteState;
        // The label colour comes from the theme index directly.
        bt.GetComponentInChildren<Text>().color = GameStatus.labelOnPrimaryButtonColor[indexColor];
    }


    public void LoadScene() {
        levelManager.GetComponent<LevelManager>().LoadLevel(GetSceneToLoad());
    }

}

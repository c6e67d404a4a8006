/*
 * Runs the game-over screen. On start it compares this game's points and target with the stored
 * bests and saves any new best. It then shows either a default label or a record message with a
 * shaking cup and a sound. Its three buttons stay disabled for one second. NewGame or MenuGame
 * (MenuGame is also reached with Escape) play the exit animations and load the next scene after
 * timeToLoadNewScene, and backPressed lets only the first of these through.
 */
using UnityEngine;
using UnityEngine.UI;

public class animationUIController_lose : MonoBehaviour {

    public AudioClip audioClip_bestScore;
    public Text pointsTXT;
    public Text targetTXT;
    public Text gameOverTXT;
    public GameObject levelManager;
    public GameObject container;
    public GameObject cup;
    /// <summary>
    /// Static, so every instance shares it; Start fills it by looking up the object named
    /// FadePanel.
    /// </summary>
    public static GameObject fadePanel;
    public Button buttonNewGame;
    public Button buttonShare;
    public Button buttonBackToMain;
    public float timeToLoadNewScene;
    /// <summary>
    /// Seconds before EnableButtons runs.
    /// </summary>
    private float activationButtonsTime = 1;
    
    public int indexColor;
    public bool backPressed;

    // Use this for initialization
    void Start() {
        fadePanel = GameObject.Find("FadePanel");
        backPressed = false;

        // Index 0 selects the night colours and 1 the day colours in the GameStatus colour arrays.
        if (PreferencesGetter.isNightThemeOn) {
            indexColor = 0;
        } else {
            indexColor = 1;
        }

        DisableButtons();
        SetPointsText(pointsTXT, gameOverTXT);
        Invoke("EnableButtons", activationButtonsTime);
    }

    // Update is called once per frame
    void Update() {
        // backPressed lets Escape or a button start only one exit, so the load is not scheduled twice.
        if (!backPressed && Input.GetKeyDown(KeyCode.Escape)) {
            MenuGame();
        }
    }

    void SetPointsText(Text textPoints, Text textGameOver) {
        string feedback = string.Empty;
        if (PlayerPrefsManager.GetBestPoints() < Points.gamePoints) {
            // A record is saved whenever it is beaten, but the message appears only when the old
            // best was above 1, so a first game is not celebrated. For example, an old best of 5
            // and a score of 8 stores 8 and shows the best-score message.
            if (PlayerPrefsManager.GetBestPoints() > 1) {
                feedback = StringsHandler.bestScore_list[LanguagesDetector.languageToUse];
            }
            PlayerPrefsManager.SetBestPoints(Points.gamePoints);
        }
        
        // This is checked after points, so when both records fall, the top-level message replaces
        // the best-score one.
        if(PlayerPrefsManager.GetBestTarget() < GameStatus.target) {
            if (PlayerPrefsManager.GetBestTarget() > 1) {
                feedback = StringsHandler.lb_topLevel_list[LanguagesDetector.languageToUse];
            }
            PlayerPrefsManager.SetBestTarget(GameStatus.target);
        }

        // Empty feedback means no record worth a message, so the cup is hidden.
        if (feedback.Equals(string.Empty)) {
            cup.SetActive(false);
            textGameOver.text = GameStatus.gameOverLabelDefault.ToString();
            textGameOver.color = GameStatus.defaultColor[indexColor];
            textPoints.color = GameStatus.defaultColor[indexColor];
        } else {
            // The shake waits half a second after the screen opens.
            Invoke("ShakeCup", 0.5f);
            if (PreferencesGetter.isSoundsOn) {
                PlayAudioClip.PlayClipAt(audioClip_bestScore, Vector3.zero);
            }
            textGameOver.text = feedback;
            textGameOver.color = GameStatus.gameOverTopColor[indexColor];
            textPoints.color = GameStatus.defaultColor[indexColor];
        }

        textPoints.text = Points.gamePoints.ToString() + " " + StringsHandler.points_list[LanguagesDetector.languageToUse];
        targetTXT.color = GameStatus.pointsColor[indexColor];
        targetTXT.text = GameStatus.target.ToString();
    }

    void ShakeCup() {
        cup.GetComponent<Animator>().SetTrigger("shake");
    }

    void DisableButtons() {
        buttonNewGame.gameObject.GetComponent<Button>().enabled = false;
        buttonShare.gameObject.GetComponent<Button>().enabled = false;
        buttonBackToMain.gameObject.GetComponent<Button>().enabled = false;
    }

    void EnableButtons() {
        buttonNewGame.gameObject.GetComponent<Button>().enabled = true;
        buttonShare.gameObject.GetComponent<Button>().enabled = true;
        buttonBackToMain.gameObject.GetComponent<Button>().enabled = true;
    }
    //BUTTONS
    public void NewGame() {
        if (backPressed) {
            return;
        }
        // The flag is set before the animations, so a second click or Escape during the transition
        // returns early.
        backPressed = true;
        container.GetComponent<Animator>().SetTrigger("conteiner_out");
        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");
        Invoke("LoadNewGame", timeToLoadNewScene);
    }

    public void MenuGame() {
        if (backPressed) {
            return;
        }
        backPressed = true;
        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");
        container.GetComponent<Animator>().SetTrigger("conteiner_out");
        Invoke("LoadMenu", timeToLoadNewScene);
    }

    public void LoadNewGame() {
        levelManager.GetComponent<LevelManager>().LoadLevel("01a_Play");
    }

    public void LoadMenu() {
        levelManager.GetComponent<LevelManager>().LoadLevel("00_Main");
    }

    public void ShowReplay() {
    }

    public void ShareReplay() {
        
    }
}

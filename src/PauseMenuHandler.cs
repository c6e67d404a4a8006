/*
 * Pause menu for a running level. Start caches the Timer countdown and LevelManager by object
 * name, applies sprites and colors for index 0 and fills localized texts. Pausing stops the
 * countdown, shows the dialog and hides the in-game HUD; continue, new game and quit each clear
 * clickable so only one choice is taken. Continue and new game play the disappear trigger and
 * finish their work 0.35 s later through Invoke, while quit hides everything at once, resets
 * bought boosts and returns to the main scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuHandler : MonoBehaviour {

    public Button pauseBT;
    /// <summary>
    /// All sprite and color arrays are indexed by indexColor, which Start sets to 0 and nothing
    /// here changes, so each needs at least one element.
    /// </summary>
    public Sprite[] sprites_pauseBT;
    public Text messageText;
    public GameObject dialog_dialogMenu;
    public Text dialog_Text;
    public Button dialog_newBT;
    public Text newGame_Text;
    public Button dialog_continueBT;
    public Text continue_Text;
    public Button dialog_quit;
    public Text quit_Text;
    public Sprite[] sprites_buttonPrimary;
    public Sprite[] sprites_buttonSecondary;
    public Sprite[] sprites_backGround;

    public GameObject panelDialog;

    public GameObject toolFreez;
    public GameObject toolSkip;
    public GameObject toolMultiply;
    public Text targetText;
    public Text pointsText;
    public Text timerText;

    private int indexColor;
    private Countdown timer;

    private LevelManager levelManager;
    private Animator pauseMenu_Animator;

    private bool clickable;
    /// <summary>
    /// pressStatus is 1 while the dialog is open after a pause press and 0 after any choice or an
    /// ignored press.
    /// </summary>
    public int pressStatus;

    void Start () {
        pressStatus = 0;
        indexColor = 0;
        pauseBT.image.sprite = sprites_pauseBT[indexColor];
        // GameObject.Find matches exact names, so objects named Timer and LevelManager must exist
        // when Start runs, otherwise GetComponent is called on null and throws.
        timer = GameObject.Find("Timer").GetComponent<Countdown>();
        levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        dialog_dialogMenu.GetComponent<Image>().sprite = sprites_backGround[indexColor];
        pauseMenu_Animator = dialog_dialogMenu.GetComponent<Animator>();
        SetTextsLanguange();
    }

    public void SetTextsLanguange()
    {
        dialog_Text.text = StringsHandler.makeAPause_list[LanguagesDetector.languageToUse];
        dialog_Text.color = GameStatus.defaultColor[indexColor];

        continue_Text.text = StringsHandler.bt_continue_list[LanguagesDetector.languageToUse];
        continue_Text.color = GameStatus.labelOnPrimaryButtonColor[indexColor];

        newGame_Text.text = StringsHandler.bt_newGame_list[LanguagesDetector.languageToUse];
        newGame_Text.color = GameStatus.labelOnSecondaryButtonColor[indexColor];

        quit_Text.text = StringsHandler.bt_quit_list[LanguagesDetector.languageToUse];
        quit_Text.color = GameStatus.labelOnSecondaryButtonColor[indexColor];
    }

    public void OnPauseBTPressed()
    {
        // If GameStatus already reports a pause, the press is ignored and pressStatus is reset.
        if (GameStatus.isPause)
        {
            pressStatus = 0;
            return;
        }
        pressStatus = 1;
        timer.StopCountDown();
        panelDialog.SetActive(true);
        pauseMenu_Animator.SetTrigger("appear");
        // The pause button image, message and tool objects are hidden behind the dialog;
        // SetVisibleOrNotTexts(true) restores them when it closes.
        SetVisibleOrNotTexts(false);
        clickable = true;
    }

    public void SetVisibleOrNotTexts(bool isVisible)
    {
        pauseBT.GetComponent<Image>().enabled = isVisible;
        messageText.enabled = isVisible;
        toolFreez.SetActive(isVisible);
        toolSkip.SetActive(isVisible);
        toolMultiply.SetActive(isVisible);
    }

    public void OnContinuePressed()
    {
        if (clickable) {
            pressStatus = 0;
            clickable = false;
            // The grid is regenerated before the closing trigger, but the countdown resumes only
            // in RemovePanelWithDelay, 0.35 s later.
            FindObjectOfType<Grid>().RegenerateGridAfterPause();
            pauseMenu_Animator.SetTrigger("disappear");
            Invoke("RemovePanelWithDelay", 0.35f);
        }
    }

    public void RemovePanelWithDelay()
    {
        timer.StartCountDown();
        panelDialog.SetActive(false);
        SetVisibleOrNotTexts(true);
    }

    public void RemovePanelWithDelayNewGame()
    {
        // This path resets the screen colorization, grid, special bonuses and number indicator
        // instead of restarting the countdown; every object is looked up by type or name at call
        // time.
        GameObject.Find("Main Camera").GetComponent<ScreensColorization>().ResetEverithing();
        FindObjectOfType<Grid>().ResumeEveryThing();
        FindObjectOfType<UnlockSpecialBonusHandler>().ResetAll();
      
        panelDialog.SetActive(false);
        SetVisibleOrNotTexts(true);
        FindObjectOfType<NumberIndicator>().SetIsFirstTime();
        GameObject.Find("NumberIndicator").GetComponent<NumberIndicator>().StartToAnimate();
    }

    public void OnNewGamePressed()
    {
        if (clickable) {
            pressStatus = 0;
            clickable = false;
            GameStatus.isBonusSoundRunning = false;
            print("Restarted on level " + GameStatus.target);
            pauseMenu_Animator.SetTrigger("disappear");
            Invoke("RemovePanelWithDelayNewGame", 0.35f);
        }
    }

    public void OnQuitPressed()
    {
        if (clickable) {

            // se o usuario sair do game antes de perder, devem ser resetados os extras comprados
            PreferencesGetter.resetBoots();

            pressStatus = 0;
            clickable = false;
            // Quit skips the disappear trigger and delay, hiding both the panel and the dialog
            // before LevelManager loads the main scene.
            panelDialog.SetActive(false);
            dialog_dialogMenu.SetActive(false);
            levelManager.LoadMainFromPopUp();
        }
    }

    void Update () {
    }
}

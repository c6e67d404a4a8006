/*
 * Plays the main menu's exit animations and then, after timeChangeLevel seconds, loads the scene
 * passed to AnimateOutUI through the LevelManager on levelManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class animationUIController_menu : MonoBehaviour {
    
    public GameObject optionsBT;
    public GameObject statsBT;
    public GameObject playBT;
    public GameObject logo;
    
    public GameObject levelManager;
    public GameObject fadePanel;

    /// <summary>
    /// Holds the target scene between AnimateOutUI and the delayed LoadScene call.
    /// </summary>
    private string sceneToLoad;
    public float timeChangeLevel; 
    public bool isControl;
    public bool isToCheckIfIsLogginAtStart = true;

    /*Metodos de gets e sets*/
    public void SetSceneToLoad(string scene) {
        sceneToLoad = scene;
    }

    public string GetSceneToLoad() {
        return sceneToLoad;
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void AnimateOutUI(string sceneToCall) {
        Debug.Log("click play button");
        SetSceneToLoad(sceneToCall);

        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");

        this.optionsBT.GetComponent<Animator>().SetTrigger("options_out");
        this.statsBT.GetComponent<Animator>().SetTrigger("stats_out");
	    this.logo.GetComponent<Animator>().SetTrigger("logo_out");
        this.playBT.GetComponent<Animator>().SetTrigger("play_out");
        // The boost-ad button is animated out only when an active object with that name exists;
        // otherwise it is skipped.
        if (GameObject.Find("ButtonWatchAdsForBoost") && GameObject.Find("ButtonWatchAdsForBoost").activeSelf) {            
            GameObject.Find("ButtonWatchAdsForBoost").GetComponent<Animator>().SetTrigger("play_out");
        }
        // Invoke calls LoadScene by name after the delay, which gives the out animations time to
        // play.
        Invoke("LoadScene", timeChangeLevel);
    }

    public void LoadScene() {
        levelManager.GetComponent<LevelManager>().LoadLevel(GetSceneToLoad()); 
    }
}

using UnityEngine;

/// <summary>
/// Options and credits screens: animates out, then loads the chosen scene after a delay.
/// </summary>
public class animationUIController_options : MonoBehaviour {
    
    public GameObject conteiner;
    public GameObject fadePanel;
    public GameObject levelManager;

    private string sceneToLoad;
    public float timeChangeLevel;

    public bool backPressed;

    /*Metodos de gets e sets*/
    public void SetSceneToLoad(string scene) {
        sceneToLoad = scene;
    }

    public string GetSceneToLoad() {
        return sceneToLoad;
    }
    public void AnimateOutUI(string sceneToCall)
    {
        if (backPressed) {
            return;
        }
        backPressed = true;
        SetSceneToLoad(sceneToCall);

        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");

        // Going to credits or options uses a different out animation from going back to the main
        // menu.
        if (sceneToCall.Equals("01d_Credits") || sceneToCall.Equals("01b_Options")) {
            conteiner.GetComponent<Animator>().SetTrigger("conteiner_out2");
        } else {
            conteiner.GetComponent<Animator>().SetTrigger("conteiner_out");
        }
        Invoke("LoadScene", timeChangeLevel);
    }

    public void LoadScene()
    {
        levelManager.GetComponent<LevelManager>().LoadLevel(GetSceneToLoad());
    }
    
    public void OnRatePressed() {
        SocialLinks.OpenRateLink();
    }
    
    public void OnNoAdsPressed() {
        SocialLinks.OpenAppPurchase();
    }

    // Use this for initialization
    void Start () {
        backPressed = false;
    }
	
	// Update is called once per frame
	void Update () {
		// Back leaves credits for options and every other screen for the main menu; backPressed
		// keeps Escape and the buttons to one exit.
		if(!backPressed && Input.GetKeyDown(KeyCode.Escape)) {
            string sceneToCall = "00_Main";
            if (Application.loadedLevelName.Equals("01d_Credits")) {
                sceneToCall = "01b_Options";
            } 
            AnimateOutUI(sceneToCall);
        }
	}
}

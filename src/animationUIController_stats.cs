/*
 * Fades the stats screen out and, after timeChangeLevel seconds, loads the scene given to
 * AnimateOutUI, keeping its name in sceneToLoad until the delayed LoadScene runs.
 */
using UnityEngine;

public class animationUIController_stats : MonoBehaviour {
    
    public GameObject conteiner;
    public GameObject fadePanel;
    public GameObject levelManager;

    private string sceneToLoad;
    public float timeChangeLevel;

    /*Metodos de gets e sets*/
    public void SetSceneToLoad(string scene) {
        sceneToLoad = scene;
    }

    public string GetSceneToLoad() {
        return sceneToLoad;
    }

    public void AnimateOutUI(string sceneToCall) {
        SetSceneToLoad(sceneToCall);

        fadePanel.GetComponent<Animator>().SetTrigger("fade_out");

        // The container and the fade panel animate together during the delay.
        conteiner.GetComponent<Animator>().SetTrigger("conteiner_out");
        Invoke("LoadScene", timeChangeLevel);
    }

    public void LoadScene() {
        levelManager.GetComponent<LevelManager>().LoadLevel(GetSceneToLoad());
    }

}

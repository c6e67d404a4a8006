using UnityEngine;

/// <summary>
/// Plays the music, looping, on its AudioSource; it lives on across screens.
/// </summary>
public class MusicManager : MonoBehaviour {

    public AudioClip[] levelMusicCangeArray;

    void Awake () {
        DontDestroyOnLoad (gameObject);
    }

    void Start () {
        if (PreferencesGetter.isMusicOn) {
            PlayLoadedClip (levelMusicCangeArray[0]);
        }
    }

    public void PlayLoadedClip (AudioClip clip) {
        AudioSource source = GetComponent<AudioSource> ();
        source.clip = clip;
        source.loop = true;
        source.Play ();
    }

    public void StopMusic () {
        GetComponent<AudioSource> ().Stop ();
    }
}

using UnityEngine;

/// <summary>
/// Clears boosts in Awake, before any Start, each time this object is loaded.
/// </summary>
public class Boost : MonoBehaviour {
    
    void Awake() {
        PreferencesGetter.resetBoots();
    }
    // Use this for initialization
    void Start () {
       
    }
    
    // Update is called once per frame
    void Update() {
        
    }

    void OnClickWatchAVideo() {
        
    }






}

/*
 * Plays a one-shot clip at a world position through AudioSource.PlayClipAtPoint.
 */
using UnityEngine;

public static class PlayAudioClip {

    public static void PlayClipAt (AudioClip clip, Vector3 position) {
        AudioSource.PlayClipAtPoint (clip, position);
    }
}

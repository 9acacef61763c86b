using UnityEngine;

/// <summary>
/// Plays the in-game sounds; each constant is an index into clips.
/// </summary>
public class InGameSounds : MonoBehaviour {

    public static InGameSounds instance;
    public const int toothRemove = 0;
    public AudioClip[] clips;
    AudioSource source;

    void Awake() {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public void PlaySound(int sound, float delay) {
        source.clip = clips[sound];
        source.PlayDelayed(delay);
    }
}

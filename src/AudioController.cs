/*
 * Stores the sound and music switches in PlayerPrefs as 1 or 0. Music is muted from the stored
 * value in Start and again on each EnableMusic call, while sounds are checked on every PlaySound.
 * The static calls reach the sources through Instance, which is set in Awake.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    public static AudioController Instance;

    public AudioSource music;
    public AudioSource sounds;

    void Awake() {
        Instance = this;
    }

    void Start() {
        music.mute = !IsMusicEnabled();
    }

    // Both settings are on until the player turns them off.
    public static bool IsSoundsEnabled() {
        return PlayerPrefs.GetInt("Sounds", 1) == 1;
    }
    public static bool IsMusicEnabled() {
        return PlayerPrefs.GetInt("Music", 1) == 1;
    }

    public static void EnableSounds(bool enable) {
        PlayerPrefs.SetInt("Sounds", enable ? 1 : 0);
    }
    public static void EnableMusic(bool enable) {
        PlayerPrefs.SetInt("Music", enable ? 1 : 0);
        Instance.music.mute = !enable;
    }

    public static void PlaySound(AudioClip clip) {
        if (IsSoundsEnabled()) Instance.sounds.PlayOneShot(clip);
    }
}

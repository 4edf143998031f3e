using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the AudioSource beside it, only while sound is on.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	AudioSource audioSource;

	void Awake () {
		instance = this;
		audioSource = GetComponent<AudioSource> ();
	}

	public void PlaySound (AudioClip clip) {
		if (Constant.isSoundOn () == 1) {
			audioSource.PlayOneShot (clip);
		}
	}

	public void PlayRandomSound (AudioClip[] clips) {
		PlaySound (clips [Random.Range (0, clips.Length)]);
	}
}

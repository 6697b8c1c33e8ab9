/*
 * Plays one clip from clips, chosen by index, through one shared AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager _instance;

	public AudioSource source;
	public AudioClip[] clips;

	void Awake () {
		_instance = this;
	}

	public void playSingleAudio (int index) {
		source.PlayOneShot (clips [index]);
	}
}

/*
 * Reads the Music and Sound preferences once on Awake, where a stored 0 (also what a missing key
 * gives) means on. Background music starts only if music is on, and domino clicks play only if
 * sound is on.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    private AudioSource _audioSource;
    public AudioSource _bgAudioSource;
	public AudioClip _dominoSound;
	public AudioClip _bgAudioClip;
	private bool _isMusicPlay;
	private bool _isSoundPlay;

	void Awake () {
		_audioSource = transform.GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("Music") == 0) {
			_isMusicPlay = true;
		} else {
			_isMusicPlay = false;
		}

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			_isSoundPlay = true;
		} else {
			_isSoundPlay = false;
		}

		BgSoundOnOff ();
	}


    public void PlayDominoSound()
    {
		// Domino clicks are sound effects, so they follow the sound flag.
		if (_isSoundPlay) {
			_audioSource.PlayOneShot(_dominoSound);
		}
    }

    public void BGSoundOn()
    {
        // Pausing the listener silences every source heard through it, not only the background
        // one.
        AudioListener.pause = false;
    }

    public void BGSoundOff()
    {
        AudioListener.pause = true;
    }

	void BgSoundOnOff(){

		// Background playback follows the music flag.
		if (_isMusicPlay) {
			_bgAudioSource.Play();
		}
	}


}

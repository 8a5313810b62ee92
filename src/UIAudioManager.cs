/*
 * Plays the button clip as a one-shot on this object's AudioSource, which is looked up in Start.
 */
using UnityEngine;

public class UIAudioManager : MonoBehaviour
{
    AudioSource _audioSource;

    public AudioClip _buttonSound;

    void Start()
    {
        _audioSource = transform.GetComponent<AudioSource>();
    }

    public void PlayButtonSoundSound()
    {
        _audioSource.PlayOneShot(_buttonSound);
    }


}

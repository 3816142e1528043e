/*
 * Applies the saved effects volume to this object's AudioSource on wake; without the key, the
 * inspector volume remains.
 */
using UnityEngine;

public class VolumeControlMe : MonoBehaviour
{
    private AudioSource MyAudio;
    // Use this for initialization
    void Awake()
    {
        MyAudio = GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("CurEffectsVolume"))
        {
            MyAudio.volume = PlayerPrefs.GetFloat("CurEffectsVolume");
        }
    }

}

/*
 * Plays the attached audio source at start when sound is on.
 */
using UnityEngine;

public class AudioOnOff : MonoBehaviour
{
    void Start()
    {
        if (Constants.isSoundOn())
        {
            audio.Play();
        }
    }
}

/*
 * Makes the audio source play on awake only when music is enabled.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    
    void Awake()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().playOnAwake = true;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().playOnAwake = false;
        }
    }

    void Update()
    {
    }
}

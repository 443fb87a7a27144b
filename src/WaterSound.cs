/*
 * Swaps between this object's own AudioSource and WaterAudioSource at volume 0.45. Entering a
 * Water trigger or calling SwithOn mutes the own source and raises the water source; leaving Water
 * or calling SwithOff does the reverse.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class WaterSound : MonoBehaviour
{

    public AudioSource WaterAudioSource;
	  

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Water"))
        {
            // If WaterAudioSource is this same component, the second write wins.
            this.GetComponent<AudioSource>().volume = 0.0f;
            WaterAudioSource.volume = 0.45f;
        }
    }

    public void SwithOn()
    {
        this.GetComponent<AudioSource>().volume = 0.0f;
        WaterAudioSource.volume = 0.45f;
    }

    public void SwithOff()
    {
        this.GetComponent<AudioSource>().volume = 0.45f;
        WaterAudioSource.volume = 0.0f;
    }


    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Water"))
        {
            this.GetComponent<AudioSource>().volume = 0.45f;
            WaterAudioSource.volume = 0.0f;
        }
    }
    
}

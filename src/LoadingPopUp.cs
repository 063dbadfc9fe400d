/*
 * Spins its GameObject one degree per frame about the z axis and plays a sound found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPopUp : MonoBehaviour {

    public AudioSource audioSource;
 


    void Update()
    {
        transform.Rotate(Vector3.forward);
    }

    public void PlayAudio()
    {
        // Overwrites the inspector value; needs a GameObject named AudioSource whose first child
        // has an AudioSource.
        audioSource = GameObject.Find("AudioSource").transform.GetChild(0).gameObject.GetComponent<AudioSource>();
        audioSource.Play();
    }

}

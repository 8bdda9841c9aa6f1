/*
 * Once ReceiveMessage starts the coroutine, lowers its AudioSource volume by 0.02 each frame and
 * destroys the object when the volume reaches zero.
 */
using UnityEngine;
using System.Collections;

public class Receiver : MonoBehaviour
{
    AudioSource audioSource;

    void Start()
    {
        audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    void ReceiveMessage()
    {
        StartCoroutine(WaitingForOver());
    }

    IEnumerator WaitingForOver()
    {
        while (audioSource.volume > 0)
        {
            audioSource.volume -= 0.02f;

            // Clamped so that the loop condition ends at exactly zero.
            if (audioSource.volume < 0)
                audioSource.volume = 0;

            // Waits one frame per step, so a fade from volume 1 takes about 50 frames.
            yield return 0;
        }
        Destroy(gameObject);
    }
}

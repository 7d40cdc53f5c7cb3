using System.Collections;
using UnityEngine;

public class DropSound : MonoBehaviour
{
    // Kept as a time, not a flag reset at the end of the coroutine: the caller runs it on its own
    // object (HandCollide), whose coroutines are stopped when the arm restarts.
    float quietUntil;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (Time.time >= quietUntil)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public IEnumerator cancelsoundsforasec()
    {
        quietUntil = Time.time + 1f;
        yield break;
    }
}

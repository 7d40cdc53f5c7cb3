using System.Collections;
using UnityEngine;

public class DropSound : MonoBehaviour
{
    bool quiet;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!quiet)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public IEnumerator cancelsoundsforasec()
    {
        quiet = true;
        yield return new WaitForSeconds(1f);
        quiet = false;
    }
}

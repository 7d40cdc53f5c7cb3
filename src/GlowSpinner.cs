/*
 * GlowSpinner spins its object one degree around z each frame, so its speed follows the frame
 * rate. KillGlow and RecreateGlow hide and show the sprite, and SUPERGLOW flashes it opaque white
 * for 0.2 seconds.
 */
using System.Collections;
using UnityEngine;

public class GlowSpinner : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 0, 1f);
    }

    public void KillGlow()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }

    public void RecreateGlow()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }

    public void SUPERGLOW()
    {
        StartCoroutine(superglow());
    }

    IEnumerator superglow()
    {
        SpriteRenderer glow = GetComponent<SpriteRenderer>();
        // The old color is kept so it can be put back after the flash.
        Color color = glow.color;
        glow.color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.2f);
        glow.color = color;
    }
}

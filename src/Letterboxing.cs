/*
 * Before each cull, resizes the main camera's viewport to keep a 16:9 picture, adding bars at top
 * and bottom on narrower screens or at the sides on wider ones.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class Letterboxing : MonoBehaviour
{
    const float KEEP_ASPECT = 16.0f/9.0f;
	

    void OnPreCull()
    {
        float currentaspect = (float)Screen.width / (float)Screen.height;
        // At 4:3, scaleheight = 1 − 1.333/1.778 = 0.25, so the viewport is 75% high and starts at
        // 0.125.
        float scaleheight = 1.0f - currentaspect / KEEP_ASPECT;
        if (scaleheight < 0)
        {
            float scalewidth = 1.0f - KEEP_ASPECT / currentaspect;
            Camera.main.rect = new Rect(scalewidth/2.0f, 0, 1-scalewidth, 1);
            return;
        }
        Camera.main.rect = new Rect(0,scaleheight/2.0f, 1, 1-scaleheight);
    }
}

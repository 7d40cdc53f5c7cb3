/*
 * Each movestuff call slides every still-assigned target 0.6 units left in its local frame (30
 * frames × 0.02), then drops one target: next0 after call 1, next1 after call 2, next2 after call
 * 3. In all, next2 moves 1.8 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImportantVipuScript : MonoBehaviour
{
    public GameObject next0;
    public GameObject next1;
    public GameObject next2;
    public GameObject hajota;
    int laskuri;

    public void movestuff()
    {
        laskuri = laskuri + 1;
        if (next0 != null)
        {
            StartCoroutine(movethese(next0));

            if (laskuri == 1)
            {
                next0 = null;
            }
        }

        if (next1 != null)
        {
            StartCoroutine(movethese(next1));
            if (laskuri == 2)
            {
                next1 = null;
            }
        }

        if (next2 != null)
        {
            StartCoroutine(movethese(next2));
            if (laskuri == 3)
            {
                next2 = null;
                // An object named vipuimportant must exist at this point, or Find returns null.
                GameObject.Find("vipuimportant").name = "vipuused";
            }
        }

        print(laskuri);
    }


    IEnumerator movethese(GameObject movetettava)
    {
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForEndOfFrame();
            movetettava.transform.Translate(Vector3.left * 0.02f);

        }

    }
}

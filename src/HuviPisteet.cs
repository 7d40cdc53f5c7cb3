/*
 * Awards points when a water balloon hits one of the Pistelaskuri targets, with the amount set by
 * the target's object name. Each hit locks the target for 1.5 s through cangetpoints and
 * pointchecker. On Pistelaskuri5, FixedUpdate also starts the smoothie end sequence once if no
 * SpiderZone objects remain while the score is below 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HuviPisteet : MonoBehaviour
{
    public bool givePointsJuuJuu;
    bool cangetpoints = true;
    /// <summary>
    /// Cleared for good once the score reaches 20 or the end sequence starts, so the sequence can
    /// start only once.
    /// </summary>
    bool candie = true;

    private void FixedUpdate()
    {
        if (PointsScript.instance.tellPoints() >= 20)
        {
            candie = false;
        }

        if (GameObject.FindGameObjectsWithTag("SpiderZone").Length == 0 && PointsScript.instance.tellPoints() < 20 && candie == true && this.gameObject.name == "Pistelaskuri5")
        {
            print("STARTSMOOTHIESHIWTF");
            candie = false;
            StartCoroutine(PointsScript.instance.SmoothieWaitAndDie());
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Only objects named WaterBalloon or water2 count as hits.
        if (coll.gameObject.name == "WaterBalloon" || coll.gameObject.name == "water2")
        {
            if (cangetpoints == true)
            {
                cangetpoints = false;

                // Pistelaskuri5 calls addPoints five times, Pistelaskuri3 three times and
                // Pistelaskuri10 ten times; the first two also stop the Apunumero object's
                // OrderNumberSkripti, if one exists.
                if (this.gameObject.name == "Pistelaskuri5")
                {

                    if (GameObject.FindGameObjectWithTag("Apunumero"))
                    {
                        GameObject.FindGameObjectWithTag("Apunumero").GetComponent<OrderNumberSkripti>().Lopeta();
                    }
                    this.GetComponent<AudioSource>().Play();

                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    StartCoroutine(pointchecker());
                }
                else if (this.gameObject.name == "Pistelaskuri3")
                {
                    this.GetComponent<AudioSource>().Play();
                    if (GameObject.FindGameObjectWithTag("Apunumero"))
                    {
                        GameObject.FindGameObjectWithTag("Apunumero").GetComponent<OrderNumberSkripti>().Lopeta();
                    }
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    StartCoroutine(pointchecker());
                }
                else if (this.gameObject.name == "Pistelaskuri10")
                {
                    // Only Pistelaskuri10 sets givePointsJuuJuu, and this class never clears it.
                    givePointsJuuJuu = true;
                    this.GetComponent<AudioSource>().Play();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    PointsScript.instance.addPoints();
                    StartCoroutine(pointchecker());
                }
            }
        }
    }
    IEnumerator pointchecker()
    {
        // The two waits add up to 1.5 s before the target can score again.
        yield return new WaitForSeconds(.5f);
        yield return new WaitForSeconds(1f);
        cangetpoints = true;
    }
}

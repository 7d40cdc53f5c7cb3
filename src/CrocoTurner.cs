/*
 * Adjusts the rolling object tagged HeavyBallero when tinaTurneri is called. Certain trigger
 * objects, chosen by their exact name, set its speed on HarakanLiikuttaja and play a sound or a
 * crocodile jump animation. All others spin it by howmuch degrees about z. The object is looked up
 * by tag each time it is used rather than kept.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class CrocoTurner : MonoBehaviour {
    //Kääntää kohteen rotaatiota tällä määrällä.
    public float howmuch;
    public GameObject krokotiilikrokotiili;

    //Kun trigger aktivoituu, muuttaa pallon nopeutta tai kääntää sitä
    public void tinaTurneri(){
        // The else pairs only with the "1 (28)" check. So "1 (22)" and "1 (24)" set their speed
        // and still start the rotation, and only "1 (28)" skips it.
        if (this.gameObject.name == "1 (22)")
        {
            GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed = 0.136f;
            this.gameObject.GetComponent<AudioSource>().Play();
        }
        if (this.gameObject.name == "1 (24)")
        {
            GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed = 0.2f;
            krokotiilikrokotiili.GetComponent<Animator>().SetTrigger("JUMP");
            this.gameObject.GetComponent<AudioSource>().Play();
        }
        if (this.gameObject.name == "1 (28)")
        {
            GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().speed = 0.22f;
        }
        else
        {
            StartCoroutine(turnmeon());
        }
    }

    /// <summary>
    /// Ten turns of howmuch/10, with nine physics steps between them, add up to howmuch. For
    /// howmuch = 90 that is 9 degrees per turn.
    /// </summary>
    IEnumerator turnmeon()
    {
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
		GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
        yield return new WaitForFixedUpdate();
        GameObject.FindGameObjectWithTag("HeavyBallero").transform.Rotate(0f, 0f, howmuch/10);
    }
}

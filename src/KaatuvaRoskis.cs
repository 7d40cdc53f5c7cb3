/*
 * The first Ballero collision enables Jointti and this object's hinge motor. After 0.2 s its sound
 * plays, and 1.3 s later Jointti's motor stops and the body is frozen in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KaatuvaRoskis : MonoBehaviour
{
    public HingeJoint2D Jointti;
    bool once;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ballero")
        {
            if (once == false)
            {
                // once keeps later hits from restarting the sequence.
                once = true;
                Jointti.enabled = true;
                this.GetComponent<HingeJoint2D>().useMotor = true;
                if (GetComponent<Outline>() != null)
                {
                    GetComponent<Outline>().enabled = false;
                }

                StartCoroutine(shutdown());

            }
        }
    }
    IEnumerator shutdown()
    {
        yield return new WaitForSeconds(0.2f);
        this.gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.3f);
        Jointti.useMotor = false;
        this.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
    }
}

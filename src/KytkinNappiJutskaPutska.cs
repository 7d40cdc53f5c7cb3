/*
 * Moves nosturi, parent and two ropes step by step when the aktivaattori collider enters this
 * trigger, and moves them back when it leaves. UpAndDown raises nosturi, lowers parent and shifts
 * both ropes each step until dothis reaches until. DownAndUp undoes one step per tick while dothis
 * is above zero. Because dothis is shared and each trigger handler first stops all coroutines, an
 * interrupted motion reverses from wherever it stopped. When the motion finishes fully up and the
 * activator has left, nosturi and its child turn invisible and lose their colliders; finishing
 * fully down restores them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KytkinNappiJutskaPutska : MonoBehaviour {


    public GameObject nosturi, nosturiChild;
    public Collider2D aktivaattori, thisone;
    public Transform parent;
    /// <summary>
    /// Step counter shared by both coroutines, kept between 0 and until; it is the only record of
    /// how far the motion has gone.
    /// </summary>
    int dothis;
    public float howmuch=0.125f;
    public int until=10;
    public float howfast = 0.06f;
    public float howfastdown =0.05f;
    public float laatikonnosto = 0.15f;
    public float vinssinnosto=0.0175f;
    public GameObject rope1, rope2;
    public GameObject shorterRopeWhenNeeded;
    
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll==aktivaattori)
        {
            // Stopping every coroutine first keeps the up and down loops from changing the shared
            // dothis at the same time.
            StopAllCoroutines();
            StartCoroutine(UpAndDown());
        }
    }
     void OnTriggerExit2D(Collider2D coll)
    {
        // The exit of any collider halts the motion, but only the activator's exit starts the way
        // back.
        StopAllCoroutines();
        if (coll == aktivaattori)
        {
            StartCoroutine(DownAndUp());
        }
    }
    
    IEnumerator UpAndDown()
    {
        StopCoroutine(DownAndUp());

        GetComponent<AudioSource>().Play();

        while (dothis<until)
        {

            yield return new WaitForSeconds(howfast);

            // Per step with the defaults: nosturi rises 0.15, parent drops 0.0175 and each rope
            // moves 0.125 down in its local space, every 0.06 s; 10 steps lift nosturi 1.5 units
            // in about 0.6 s.
            nosturi.transform.position = new Vector3(nosturi.transform.position.x, nosturi.transform.position.y+laatikonnosto, nosturi.transform.position.z);
            parent.position = new Vector3(parent.position.x, parent.position.y - vinssinnosto, parent.position.z);
            rope1.transform.Translate(Vector3.up * -howmuch);
            rope2.transform.Translate(Vector3.up * -howmuch);
            dothis+=1;
            // With until at 10 the shorter rope sprite hides at step 8, and DownAndUp shows it
            // again when the count falls back to 8.
            if (dothis==until-2 && shorterRopeWhenNeeded!=null)
            {
                shorterRopeWhenNeeded.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        // If the activator is still touching after the full lift, the motion reverses at once;
        // otherwise nosturi is hidden.
        if (thisone.IsTouching(aktivaattori))
        {
            StartCoroutine(DownAndUp());

        } else
        {
            nosturi.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            // Needs nosturi to carry at least three BoxCollider2D components, indexed in
            // GetComponents order.
            nosturi.GetComponents<BoxCollider2D>()[0].enabled = false;
            nosturi.GetComponents<BoxCollider2D>()[1].enabled = false;
            nosturi.GetComponents<BoxCollider2D>()[2].enabled = false;
            nosturiChild.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        }

    }

    IEnumerator DownAndUp()
    {
        
        parent.gameObject.GetComponent<AudioSource>().Play();

        while (dothis > 0)
        {
            yield return new WaitForSeconds(howfastdown);

            nosturi.transform.position = new Vector3(nosturi.transform.position.x, nosturi.transform.position.y - laatikonnosto, nosturi.transform.position.z);
            parent.position = new Vector3(parent.position.x, parent.position.y + vinssinnosto, parent.position.z);
            rope1.transform.Translate(Vector3.up * howmuch);
            rope2.transform.Translate(Vector3.up * howmuch);
            dothis -= 1;
            if (dothis==until-2 && shorterRopeWhenNeeded!=null)
            {
                shorterRopeWhenNeeded.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
        if (parent.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            parent.gameObject.GetComponent<AudioSource>().Stop();
        }
        nosturi.GetComponent<AudioSource>().Play();
        
        nosturi.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // enabled is this component's own flag, so the colliders come back on as long as this
        // script is enabled.
        nosturi.GetComponents<BoxCollider2D>()[0].enabled = enabled;
        nosturi.GetComponents<BoxCollider2D>()[1].enabled = enabled;
        nosturi.GetComponents<BoxCollider2D>()[2].enabled = enabled;
        nosturiChild.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }

}

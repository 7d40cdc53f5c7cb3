/*
 * Runs an endless flicker loop started in Start. After a random pause of 4 to 11 s it toggles this
 * object's sprite, plays iani and snaps valot's Y rotation through a set of fixed angles, then
 * repeats. Each burst mixes fixed 0.05 s steps with random waits, so the timing differs every
 * cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightsOut : MonoBehaviour {

    public GameObject valot;
    public AudioSource iani;

	void Start ()
    {
        StartCoroutine(lightsyst());
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    IEnumerator lightsyst()
    {
        while(true)
        {
            yield return new WaitForSeconds(Random.Range(4f,11f));
            GetComponent<SpriteRenderer>().enabled = false;
            iani.Play();
                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, -40, valot.transform.eulerAngles.z);
                yield return new WaitForSeconds(0.05f);
                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, -15, valot.transform.eulerAngles.z);
                GetComponent<SpriteRenderer>().enabled = true;
                // The sprite returns at 0.3 alpha here; the last step of each cycle sets 0.5,
                // which stays until this line in the next cycle.
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
           
            yield return new WaitForSeconds(Random.Range(0.05f,0.2f));

                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, -52, valot.transform.eulerAngles.z);
                GetComponent<SpriteRenderer>().enabled = false;

            // Longest dark gap, 0.5 to 5 s, with the sprite hidden and valot at −52.
            yield return new WaitForSeconds(Random.Range(0.5f, 5f));
                GetComponent<SpriteRenderer>().enabled = true;
                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, -15, valot.transform.eulerAngles.z);

                yield return new WaitForSeconds(0.05f);

                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, -35, valot.transform.eulerAngles.z);
                GetComponent<SpriteRenderer>().enabled = false;

            yield return new WaitForSeconds(Random.Range(0.05f, 0.2f));

                // Each cycle ends with valot at Y 0 and the sprite shown at half alpha, which is
                // the resting state during the next 4 to 11 s wait.
                valot.transform.eulerAngles = new Vector3(valot.transform.eulerAngles.x, 0, valot.transform.eulerAngles.z);
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                GetComponent<SpriteRenderer>().enabled = true;
                
        }
    }

}

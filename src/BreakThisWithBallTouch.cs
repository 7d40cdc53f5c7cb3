/*
 * Burns away an object once a Ballero-tagged object enters its trigger: over 20 steps of 0.086
 * seconds it lights random flame sprites, fades itself and its flames, then destroys itself. A
 * linked ThisBurnsToo object starts burning at the same moment, and canStart on each object keeps
 * its burn from starting twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BreakThisWithBallTouch : MonoBehaviour {
    Transform boo;
    public GameObject[] flames;
    public GameObject ThisBurnsToo;
    public bool canStart = true;
    public bool breakingbad = true;


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D ballsy)
    {
        if (ballsy.gameObject.tag == "Ballero")
        {
            breakingbad = false;
            // The coroutine is started on the linked component, so it runs on that object, and its
            // canStart is cleared so its own trigger will not start a second burn.
            if (ThisBurnsToo != null && ThisBurnsToo.GetComponent<BreakThisWithBallTouch>().canStart)
            {
                ThisBurnsToo.GetComponent<BreakThisWithBallTouch>().StartCoroutine(ThisBurnsToo.GetComponent<BreakThisWithBallTouch>().breaksoon());
                ThisBurnsToo.GetComponent<BreakThisWithBallTouch>().canStart = false;
            }
            if (canStart)
            {
                canStart = false;
                StartCoroutine(breaksoon());

            }
        }
    }

    IEnumerator breaksoon()
    {
        canStart = false;
        gameObject.GetComponent<AudioSource>().Play();
        for (int i = 20; i > 0; i--)
        {
            // Only even steps light a flame, so 10 of the 20 steps each activate one inactive
            // flame at a random spot and scale.
            if (i % 2 == 0)
            {
                bool retry = true;
                while (retry)
                {
                    int apu = Random.Range(0, flames.Length);

                    if (!flames[apu].activeSelf)
                    {
                        flames[apu].transform.localPosition = Random.insideUnitCircle * 0.235f;
                        float randomScale = Random.Range(1.0f, 1.4f);
                        flames[apu].transform.localScale = new Vector3(randomScale, randomScale, 0);
                        int flammii = Random.Range(1, 3);
                        flames[apu].SetActive(true);
                        flames[apu].GetComponent<Animator>().SetInteger("Flame", flammii);
                        retry = false;
                    }
                    else
                    {
                        apu = Random.Range(0, flames.Length);
                    }
                }
            }

            // Three steps in, at i equal to 17, the first child object is destroyed.
            if (i==17)
            {
                GameObject particles = transform.GetChild(0).gameObject;
                Destroy(particles);
            }
            // Alpha falls by 0.05 per step, from 1.0 at i equal to 20 down to 0.05 at i equal to
            // 1, just before the object is destroyed.
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.05f * i);
            for (int m = 0; m < 10; m++)
            {
                if (flames[m] != null)
                {
                    flames[m].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.05f * i);
                }
            }
            yield return new WaitForSeconds(0.086f);
        }
        Destroy(gameObject);
    }
}

/*
 * Lowers a lift bar (hissitama) while nut1, nut2 or the bolt sits in this trigger, and raises it
 * again when each one leaves. It also lifts a second part (hissituo), with gear animations and a
 * sound, once when one nut is down and once more when both are. Each of the three pieces has its
 * own step counter (dothis), direction (suunta) and down flag (laskee). These are shared between
 * the trigger callbacks and a coroutine that reads them every frame, so changing a direction while
 * its coroutine runs turns that motion around mid-way.
 */
using System.Collections;
using UnityEngine;

public class AutomaattiSeinännostaja : MonoBehaviour
{
	//Hakee laittamani hallit paikat.
	public GameObject gear1, gear2, gear3, nut1, nut2, bolt;
    //Hakee rautatangon + holderin.
    public GameObject hissitama, hissituo;
    bool boltlaskee;
    bool nut1laskee;
    bool nut2laskee;
    bool nostatot1 = true;
    bool nostatot2 = true;
    /// <summary>
    /// Step counters: 0 means resting at the top and 20 means fully lowered. Values in between mean
    /// a coroutine is still moving the bar.
    /// </summary>
    int dothisN1;
    int dothisN2;
    int dothisB;

	//Kuinka pitkälle hissi lasketaan alas
	int until = 20;

    /// <summary>
    /// Direction per piece: 1 moves the bar down and counts up, -1 moves it up and counts down.
    /// </summary>
    int suuntaN1 = 1;
    int suuntaN2 = 1;
    int suuntaB = 1;

	public void OnTriggerEnter2D(Collider2D collision) 
	{    
		//Jos NUT1 osu, koodi parentoi NUT1:n hissin rautatankoon:
        if (collision.gameObject == nut1 && nut1laskee == false)
        {
            nut1.transform.SetParent(hissitama.transform);
            nut1laskee = true;
            suuntaN1 = 1;

            // Only a counter at 0 starts a new descent. If the piece re-enters while the bar is
            // still rising, the running coroutine turns back down, because suuntaN1 is now 1.
            if (dothisN1 == 0)
            {
                dothisN1 += 1;
                StartCoroutine(lasketataN1());
            }
			
		}
        //Jos NUT2 osu, koodi parentoi NUT2:n hissin rautatankoon:
        else if(collision.gameObject == nut2 && nut2laskee == false){
            nut2.transform.SetParent(hissitama.transform);
            nut2laskee = true;
            suuntaN2 = 1;
            if (dothisN2 == 0)
            {
                dothisN2 += 1;
                StartCoroutine(lasketataN2());
            }
        }
        //Jos Bolt osu ylhäältä, koodi parentoi Boltin hissin rautatankoon:
        else if(collision.gameObject == bolt && boltlaskee == false){
            bolt.transform.SetParent(hissitama.transform);
            boltlaskee = true;
            suuntaB = 1;
            if (dothisB == 0)
            {
                dothisB += 1;
                StartCoroutine(lasketataB());
            }
        }

		//Jos yksi tai kaksi hallia on laskettu alas, mutta ei boltti, siirtää nostatusta:
		if(nut1laskee == true || nut2laskee == true){
			// Runs once, on the first non-bolt collider to enter while a nut is down, because
			// nostatota1 clears nostatot1.
			if (nostatot1 == true && collision.gameObject != bolt)
            {
                StartCoroutine(nostatota1());
            }
		}

		//Jos kaikki hallit on laskettu alas paitsi ei boltti, siirtää nostatusta:
		if(nut1laskee == true && nut2laskee == true && nostatot2 == true && collision.gameObject != bolt){
			StartCoroutine(nostatota2());
		}
    }

	//Kun halli ei ole laskussa, liikuttaa pipeanimaatiota kolariin:
    IEnumerator nostatota1(){
        hissituo.GetComponent<AudioSource>().Play();
		nostatot1 = false;
		gear1.GetComponent<Animator>().SetTrigger("SPINME");
		gear2.GetComponent<Animator>().SetTrigger("SPINME");
		gear3.GetComponent<Animator>().SetTrigger("SPINME");
        yield return new WaitForEndOfFrame();
		// 45 steps of 0.095 raise hissituo by 4.275 units in total, one step per frame.
		for (int i = 0; i < 45; i++){
            hissituo.transform.Translate(Vector3.up * 0.095f);
            yield return new WaitForEndOfFrame();
		}
    }

    IEnumerator nostatota2()
    {
        hissituo.GetComponent<AudioSource>().Play();
        gear1.GetComponent<Animator>().SetTrigger("SPINME");
        gear2.GetComponent<Animator>().SetTrigger("SPINME");
        gear3.GetComponent<Animator>().SetTrigger("SPINME");
        nostatot2 = false;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < 45; i++){
            hissituo.transform.Translate(Vector3.up * 0.095f);
            yield return new WaitForEndOfFrame();
        }
    }

	//Jos hissi on lähetetty alas, liikuttaa akselia suuntaan kunnes raja tai alku on saavutettu.
	IEnumerator lasketataN1(){
			// Starting from 1, the loop runs 19 frames to reach 20, moving the bar 19 × 0.05 =
			// 0.95 units. Going back from 19 to 0 undoes the same distance. The loop reads
			// suuntaN1 every frame, so an exit midway reverses it.
			while (dothisN1 < until && dothisN1 > 0)
			{
				yield return new WaitForEndOfFrame();
	            hissitama.transform.Translate(Vector3.down * (0.05f * suuntaN1));
                dothisN1 = dothisN1 + suuntaN1;
			}
    }

    IEnumerator lasketataN2()
    {
        while (dothisN2 < until && dothisN2 > 0)
        {
            yield return new WaitForEndOfFrame();
            hissitama.transform.Translate(Vector3.down * (0.05f * suuntaN2));
            dothisN2 = dothisN2 + suuntaN2;
        }
    }

    IEnumerator lasketataB()
    {
        while (dothisB < until && dothisB > 0)
        {
            yield return new WaitForEndOfFrame();
            // The bolt moves the bar only 0.006 per step, which is 19 × 0.006 = 0.114 units over a
            // full descent.
            hissitama.transform.Translate(Vector3.down * (0.006f * suuntaB));
            dothisB = dothisB + suuntaB;
        }
    }

    //Kun halli tai boltti poistuu, hissi palautetaan ylös:
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject == nut1 && nut1laskee == true)
        {
            suuntaN1 = -1;
            nut1laskee = false;
            // The return trip starts only from a full descent. An exit mid-descent needs no new
            // coroutine, because the running one follows the new -1 direction.
            if (dothisN1 == until)
            {
                dothisN1 -= 1;
                StartCoroutine(lasketataN1());
            }
			
		}
        else if (collision.gameObject == nut2 && nut2laskee == true)
        {
            suuntaN2 = -1;
            nut2laskee = false;
            if (dothisN2 == until)
            {
                dothisN2 -= 1;
                StartCoroutine(lasketataN2());
            }
        }
        else if (collision.gameObject == bolt && boltlaskee == true)
        {
            suuntaB = -1;
            boltlaskee = false;
            if (dothisB == until)
            {
                dothisB -= 1;
                StartCoroutine(lasketataB());
            }
        }
    }
}

/*
 * Plays sound effects and music on request from other scripts. Each Play or Stop method drives one
 * AudioSource, and the array-based methods pick a random GameObject and play its AudioSource.
 * PointsScript.instance.hitpoints decides which pain sound plays. age1baby2kid3adult4oldie decides
 * what PlayBottleOpenSound does, and some of its branches run timed coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandSounds : MonoBehaviour
{
    public GameObject[] crash;
    public GameObject[] pain;

    public AudioSource skid;
    public AudioSource stretchtheme;
    public AudioSource stretchbacktheme;

    public GameObject[] sodaopen;
    public GameObject[] sodadrink;
    public GameObject[] sodaenjoy;
    public AudioSource fanfare, success;

    public int age1baby2kid3adult4oldie = 3;//for the money pickups and stuff. At least no player gender!

    public void PlayCrashSound()
    {
        int max = crash.Length;
        // Integer Random.Range excludes its upper bound, so max = crash.Length picks any index
        // from 0 to Length-1; an empty array makes the index access throw.
        crash[Random.Range(0, max)].GetComponent<AudioSource>().Play();
    }
    public void PlayPainSound()
    {
        
        // At zero hitpoints a random clip from index 1 upward plays (with 4 entries, 1 to 3);
        // index 0 is kept for a hit that leaves hitpoints above zero.
        if (PointsScript.instance.hitpoints==0)
        {
            int max = pain.Length;
            pain[Random.Range(1, max)].GetComponent<AudioSource>().Play();
        }
        else
        {
            pain[0].GetComponent<AudioSource>().Play();
        }
    }
    public void PlaySkidSound()
    {
        skid.Play();
    }
    public void StretchMusicOn()
    {
        stretchtheme.Play();
    }
    public void StretchMusicOff()
    {
        stretchtheme.Stop();
    }
    public void StretchBackMusicOn()
    {
        stretchbacktheme.Play();
    }
    public void StretchBackMusicOff()
    {
        stretchbacktheme.Stop();
    }

    public void PlaySuccessSound()
    {
        success.Play();
    }

    public void PlayBottleOpenSound()//for money pieces and whatever
    {

        // The codes 0, 42 and 1515 are checked before the age values. The value 1 plays only the
        // first enjoy clip, and every other value, including 2 to 4, runs the full bottle
        // sequence.
        if (age1baby2kid3adult4oldie==0)
        {
            print("Erikoiscase");
        }
        else if (age1baby2kid3adult4oldie==42)
        {
            StartCoroutine(PlayWineSound());
        }
        else if (age1baby2kid3adult4oldie == 1515)
        {
            GameObject.Find("SLURPS").GetComponent<AudioSource>().Play();
        }
        else if (age1baby2kid3adult4oldie==1)
        {
                sodaenjoy[0].GetComponent<AudioSource>().Play();
        }
        else
        {
            StartCoroutine(PlayBottleSound());
            
        }
    }
    public void PlayFanfareSound()
    {
        fanfare.Play();
    }
    IEnumerator PlayBottleSound()//for money stuff
    {
        int max = sodaopen.Length;

        // Values up to 5 play an opening clip; larger values that reach here, such as 6, skip it
        // and start with the drink clip after the delay.
        if(age1baby2kid3adult4oldie<=5)
        {
            sodaopen[Random.Range(0, max)].GetComponent<AudioSource>().Play();
        }

        // Timing of the sequence: open, then drink 0.3 s later, then enjoy 1 s after that, about
        // 1.3 s in all.
        yield return new WaitForSeconds(0.3f);

        max = sodadrink.Length;
        sodadrink[Random.Range(0, max)].GetComponent<AudioSource>().Play();

        yield return new  WaitForSeconds(1);

        max = sodaenjoy.Length;
        sodaenjoy[Random.Range(0, max)].GetComponent<AudioSource>().Play();
        
    }

    
    IEnumerator PlayWineSound()//for money stuff
    {
        // Both sounds are looked up by GameObject name on every call, so objects named exactly
        // "WineSound" and "PourSound" must exist in the scene.
        GameObject.Find("WineSound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);

        GameObject.Find("PourSound").GetComponent<AudioSource>().Play();
    }

}

/*
 * Destroys thrown objects that touch this trigger, playing sounds and a splash, and grants
 * achievements in the AtticChild scene. Start may set off an animation on the HeavyBallero-tagged
 * object, Update watches the SpiderZone count, and OnTriggerEnter2D handles each hit. splasher and
 * the splatsingleton flag keep the splash from restarting within one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HitHeadScript : MonoBehaviour
{

    public GameObject splash;
    bool splatsingleton;
    bool achied;
    private GameObject rattus;
    int iss;

    // Start is called before the first frame update
    void Start()
    {
        rattus = GameObject.FindGameObjectWithTag("HeavyBallero");

        // Random.Range(0, 7) yields 0 to 6, so the trigger fires with a 1 in 7 chance.
        if (Random.Range(0, 7) == 1)
        {
            if (rattus)
            {
                rattus.GetComponent<Animator>().SetTrigger("RatRun2");
            }
        }
    }



    private void Update()
    {
        if(SceneManager.GetActiveScene().name == "AtticChild")
        {
            // Fires when one or fewer SpiderZone objects remain; achied stops later frames from
            // repeating it.
            if(GameObject.FindGameObjectsWithTag("SpiderZone").Length <= 1 && achied == false)
            {

                print("EI OO SEITTEI!");
                GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Pyromaniac");

                achied = true;

            }
        }
    }
    private void OnTriggerEnter2D(Collider2D kolo)
    {
        if (kolo.gameObject.tag == "Ballero" || kolo.gameObject.tag == "Tool" || kolo.gameObject.tag == "Pullo" || kolo.gameObject.tag == "NotYetPullo")
        {
            // The hit object is removed after 0.3 s while its collider goes at once, so it cannot
            // trigger again in between.
            Destroy(kolo.gameObject, 0.3f);
            Destroy(kolo, 0f);
            // Hit sounds play from the first two AudioSources unless HowFastRollBack is 12 or the
            // scene is School3, Party3 or Holidays2.
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().HowFastRollBack != 12 && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "School3" && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "Party3" && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "Holidays2")
            {
                gameObject.GetComponents<AudioSource>()[0].Play();
                gameObject.GetComponents<AudioSource>()[1].Play();
            }

            if(SceneManager.GetActiveScene().name == "AtticChild")
            {
                // iss counts hits in this scene; from the second hit on, every hit calls Achieve
                // again.
                iss = iss + 1;
                if(iss >= 2)
                {
                    GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Oncemoreplease");
                        
                }
            }




            if (splash != null && splatsingleton == false)
            {
                splatsingleton = true;
                StartCoroutine(splasher());
            }

            if (kolo.gameObject.tag == "Pullo" || kolo.gameObject.tag == "NotYetPullo")
            {

                StartCoroutine(PointsScript.instance.SmoothieWaitAndDie());
            }
        }

        else if (kolo.gameObject.tag == "TickingBomb")
        {
            Destroy(kolo.gameObject, 0.15f);
            Destroy(kolo.transform.GetChild(0).gameObject);
        }

        // Any trigger, whatever its tag, starts the splash when one is assigned and none is
        // running.
        if (splash != null && splatsingleton == false)
        {
            splatsingleton = true;
            StartCoroutine(splasher());
        }




    }

    private IEnumerator splasher()
    {
        this.GetComponent<AudioSource>().Play();
        splash.GetComponent<Animator>().SetTrigger("set");
        yield return new WaitForSeconds(1);
        splatsingleton = false;

    }
}

/*
 * Shows a page centred on the main camera and waits for any key before closing it. Show() turns on
 * the sarjis sprite and the teksti object, then starts waitforpress. On the first key press it
 * saves the startanimation flag, plays an end sound, fires the camera's PageEnd trigger, hands
 * control to the player's vainamoinen coroutine and hides the page. showENDCREDITS() takes a
 * second path through waitforpress2, which shows sarjis2 and tektsi2, waits for a key, then
 * destroys the persistent sound and keybinding objects and loads TutorialScreen. Both coroutines
 * poll the shared showing flag once per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SarjakuvaScripti : MonoBehaviour
{
    public bool showing;
    public bool seenalready;
    public GameObject teksti;
    public GameObject tektsi2;
    public SpriteRenderer sarjis;
    public GameObject sarjis2;
    
    private void Awake()
    {
        // Moves the object to the camera's x and y at z 0 so the page starts in view.
        // showENDCREDITS repeats this because the camera may have moved since Awake.
        this.gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
    }

    public void showENDCREDITS()
    {

        print("Tänne meni");
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        StartCoroutine(waitforpress2());
    }
    IEnumerator waitforpress2()
    {
        SoundScript.instance.MusicOff();
        // The player's RollBackPositions is looked up before the waits, so roll.escape() at the
        // end acts on the component found here.
        RollBackPositions roll = GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>();

        yield return new WaitForSeconds(1.5f);
        showing = true;
        Cursor.visible = true;
        sarjis2.SetActive(true);
        tektsi2.SetActive(true);
        GameObject.Find("Clear").SetActive(false);
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageStart");
        Camera.main.GetComponent<OutlineEffect>().enabled = false;
        // Random.Range with int arguments excludes its upper bound, so the index is 0, 1 or 2.
        // startsounds and endsounds each need at least three entries.
        SoundScript.instance.startsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.85f);
        // Input is only checked 0.85 seconds after PageStart. A key pressed earlier ends the page
        // only if it is still held when polling begins.
        while (showing)
        {
            // A zero-second wait resumes on a later frame, so Input.anyKey is checked once per
            // frame without blocking.
            yield return new WaitForSeconds(0);
            if (Input.anyKey)
            {
                showing = false;
            }
        }

        PlayerPrefs.SetInt("startanimation", 1);
        PlayerPrefs.Save();

        SoundScript.instance.endsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageEnd");
        yield return new WaitForSeconds(0.85f);
        roll.escape();
        // SoundScript is kept across loads by DontDestroyOnLoad, so it is destroyed here by hand.
        // If it were left alive, its Awake logic would decide between the old and the new instance
        // when the next scene's SoundScript appears.
        Destroy(SoundScript.instance.gameObject);
        Destroy(GameObject.Find("KeybindingManager"));
        SceneManager.LoadScene("TutorialScreen");
    }
    public void Show()
    {
        showing = true;
        Cursor.visible = true;
        sarjis.enabled = true;
        teksti.SetActive(true);
        StartCoroutine(waitforpress());
        Cursor.visible = false;
    }

    IEnumerator waitforpress()
    {
        // Only in the OldBoss scene does this object's own AudioSource play and the game music
        // stop.
        if(SceneManager.GetActiveScene().name=="OldBoss")
        {
            gameObject.GetComponent<AudioSource>().Play();
            SoundScript.instance.MusicOff();
        }
        while (showing)
        {
            yield return new WaitForSeconds(0);
            if (Input.anyKey)
            {
                seenalready = true;
                PlayerPrefs.SetInt("startanimation", 1);
                PlayerPrefs.Save();
                
                SoundScript.instance.endsounds[Random.Range(0,3)].GetComponent<AudioSource>().Play();
                GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().pagepage.GetComponent<SpriteRenderer>().enabled = true;
                PointsScript.instance.collectibleindicator.gameObject.SetActive(false);
                Camera.main.GetComponent<OutlineEffect>().enabled = false;
                Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageEnd");
                yield return new WaitForSeconds(0.85f);

                // The IEnumerator comes from RollBackPositions but runs on this MonoBehaviour.
                // Deactivating or destroying this object stops it.
                StartCoroutine(GameObject.FindGameObjectWithTag("Player").
                    GetComponent<RollBackPositions>().vainamoinen());
           
                sarjis.enabled = false;
                showing = false;
                teksti.SetActive(false);
                break;
            }
        }
    }


}

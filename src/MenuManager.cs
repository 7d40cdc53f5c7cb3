/*
 * Drives menu navigation: every public method starts a coroutine that plays a random page-turn
 * sound, fires the main camera's "PageChange" animation, waits, and then loads a named scene.
 * Start prepares each menu scene. It selects the tagged default button, shows or hides the cursor
 * from the key-binding setting, re-enables menu music, grants achievements from the "levelselect"
 * counter, and stores "startanimation". Update lets Start, Command or Escape return to "MainMenu"
 * from any other scene. The public methods take no arguments, so they suit parameterless UI button
 * events. The single shared state is the pageSounds array, which every transition indexes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using InControl;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// Only one transition should run at a time. Nothing here blocks a second call, so each extra press
/// during a wait starts another coroutine and another scene load.
/// </summary>
public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Start, and again in GoToLevel, whenever an object named "MenuMusic" exists.
    /// Otherwise the inspector value is kept, and Start needs it to be non-null.
    /// </summary>
    public GameObject menumusic;

    /// <summary>
    /// Every transition picks one entry at random. The entries must each carry an AudioSource, and
    /// the array must not be empty.
    /// </summary>
    public GameObject[] pageSounds;

    // Use this for initialization
    void Start()
    {
        // Clearing the selection first makes the next call a real change even if the tagged object
        // was already selected, so its selected state is applied afresh. If no object has the
        // "Buttoni" tag, the selection simply stays empty.
        EventSystem.current.GetComponent<EventSystem>().SetSelectedGameObject(null);
        EventSystem.current.GetComponent<EventSystem>().SetSelectedGameObject(GameObject.FindGameObjectWithTag("Buttoni"));

        if (GameObject.Find("KeybindingManager"))
        {
            // The cursor is shown only when MouseOn is exactly 1; any other value hides it. If no
            // "KeybindingManager" object exists, cursor visibility is left as it was.
            if (GameObject.Find("KeybindingManager").GetComponent<KeyBindingManager>().MouseOn != 1)
                Cursor.visible = false;
            else
                Cursor.visible = true;
        }

        if (GameObject.Find("MenuMusic"))
        {
            menumusic = GameObject.Find("MenuMusic");
        }

        // The music child is switched on only if it is inactive, so the volume change below runs
        // once per reactivation and not on every menu load.
        if (!menumusic.transform.GetChild(0).gameObject.activeSelf)
        {
            menumusic.transform.GetChild(0).gameObject.SetActive(true);
            // Dividing by 0.0625 multiplies the volume by 16, so 0.05 becomes 0.8. This reads the
            // first AudioSource found among the children, which may sit on a deeper child than
            // child 0.
            menumusic.GetComponentInChildren<AudioSource>().volume = menumusic.GetComponentInChildren<AudioSource>().volume / 0.0625f;
        }

        // The three checks are independent, not else-if, so a counter of 45 grants all three
        // achievements each time a menu scene starts. An object named "SteamManager" must exist
        // whenever a threshold is met.
        if (PlayerPrefs.HasKey("levelselect") && PlayerPrefs.GetInt("levelselect") >= 19)
            GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Fasterthanwind");

        if (PlayerPrefs.HasKey("levelselect") && PlayerPrefs.GetInt("levelselect") >= 33)
            GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Crocodilerock");

        if (PlayerPrefs.HasKey("levelselect") && PlayerPrefs.GetInt("levelselect") >= 45)
            GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Strongerthandeath");

        //1 muuttujan lataamiseen
        PlayerPrefs.SetInt("startanimation", 1);
        // Save writes PlayerPrefs to storage immediately instead of waiting for a normal quit.
        PlayerPrefs.Save();
        // Random.Range with integer bounds excludes the maximum, so any index from 0 to Length-1
        // can be chosen.
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {

        // WasPressed and GetKeyUp are each true for one frame only, so one press triggers one
        // check. Escape fires when the key is released, not when it is pressed.
        if (InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Start).WasPressed
            || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Command).WasPressed
                || Input.GetKeyUp(KeyCode.Escape))
        {
            // Inside "MainMenu" these inputs do nothing, so they never reload the menu on top of
            // itself.
            if (SceneManager.GetActiveScene().name != "MainMenu")
            {
                BackToMenul();
            }
        }
    }

    public void BackToMenul()
    {
        StartCoroutine(BackToMenuJuul());
    }

    /// <summary>
    /// Only this transition locks the cursor, and the lock is set before the wait, so the pointer
    /// is captured during the page animation.
    /// </summary>
    IEnumerator BackToMenuJuul()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        Cursor.lockState = CursorLockMode.Locked;
        // WaitForSeconds uses scaled time, so if Time.timeScale is 0 the scene is never loaded.
        // The 0.56 s wait is repeated in every transition, and GoToLevel reaches the same total
        // with two halves.
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// The Open/Go pairs below follow one pattern, and only the scene name differs. Any scene
    /// loaded by name must be included in the build settings.
    /// </summary>
    public void OpenLevelSelectSevenTo()
    {
        StartCoroutine(OpenLevelSelectSevenToTwelve());
    }

    IEnumerator OpenLevelSelectSevenToTwelve()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels7-12");
    }

    public void OpenLevelSelectThirteenTo()
    {
        StartCoroutine(OpenLevelSelectThirteenToEighteen());
    }

    IEnumerator OpenLevelSelectThirteenToEighteen()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels13-18");
    }

    public void OpenLevelSelectTwentyTo()
    {
        StartCoroutine(OpenLevelSelectTwentyToTwentyFive());
    }

    IEnumerator OpenLevelSelectTwentyToTwentyFive()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels20-25");
    }

    public void OpenLevelSelectTwentySixTo()
    {
        StartCoroutine(OpenLevelSelectTwentySixToThirtyOne());
    }

    IEnumerator OpenLevelSelectTwentySixToThirtyOne()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels26-31");
    }

    public void OpenLevelSelectThirtyTo()
    {
        StartCoroutine(OpenLevelSelectThirtyToThirtyFive());
    }

    IEnumerator OpenLevelSelectThirtyToThirtyFive()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels30-35");
    }

    public void OpenLevelSelectThirtySevenTo()
    {
        StartCoroutine(OpenLevelSelectThirtySevenToFortyTwo());
    }

    IEnumerator OpenLevelSelectThirtySevenToFortyTwo()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels37-42");
    }

    public void OpenLevelSelectFortyThreeTo()
    {
        StartCoroutine(OpenLevelSelectFortyThreeToFortyFive());
    }

    IEnumerator OpenLevelSelectFortyThreeToFortyFive()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels43-45");
    }

    /* EA ENDING STUFFZ */
    public void OpenLevelSelectEAEndScreen()
    {
        StartCoroutine(OpenLevelSelectEAEnd());
    }

    /// <summary>
    /// Same pattern as the other transitions, leading to "LevelsEAEnd".
    /// </summary>
    IEnumerator OpenLevelSelectEAEnd()
    {
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("LevelsEAEnd");
    }
    /* END EA STUFFZ ********/
    // General menus

    public void OpenOptions()
    {
        StartCoroutine(GoToOptionsJuu());
    }

    /// <summary>
    /// The animation trigger comes before the sound here, but both run in the same frame, so the
    /// order does not change the timing.
    /// </summary>
    IEnumerator GoToOptionsJuu()
    {
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Options");
    }

    public void OpenCreditsHere()
    {
        StartCoroutine(OpenCreditsu());
    }

    IEnumerator OpenCreditsu()
    {
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("CREDITMENUSTA");
    }

    /// <summary>
    /// On first use the key is created as 0 and saved, so the check below always has a value to
    /// read.
    /// </summary>
    public void OpenLevelSelectOneTo()
    {
        ///Ekakerta käsittely
        if (!PlayerPrefs.HasKey("EkaKerta"))
        {
            //create it with 0 first time
            PlayerPrefs.SetInt("EkaKerta", 0);
            PlayerPrefs.Save();
        }
        // This method never stores a nonzero value. Only a nonzero "EkaKerta" written elsewhere
        // leads to "Levels1-6"; until then every call opens the tutorial.
        if (PlayerPrefs.GetInt("EkaKerta") == 0)
        {
            // The tutorial loads at once, with no page sound, animation or delay.
            SceneManager.LoadScene("TutorialScreen2");
        }
        else
        {
            StartCoroutine(OpenLevelSelectOneToSix());
        }
    }

    IEnumerator OpenLevelSelectOneToSix()
    {
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("Levels1-6");
    }

    public void OpenEnd()
    {
        StartCoroutine(GoToEndJuu());
    }

    IEnumerator GoToEndJuu()
    {
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.56f);
        SceneManager.LoadScene("EndScreen");
    }

    // Levels!

    public void LoadLevelOne()
    {
        // Each loader below maps one method name to one scene name, and the number in the method
        // name does not always follow scene order. If UI buttons bind these methods by name,
        // renaming a method breaks that binding.
        StartCoroutine(GoToLevel("Baby1"));
    }

    public void LoadLevelTwo()
    {
        StartCoroutine(GoToLevel("Baby2"));
    }

    public void LoadLevelThree()
    {
        StartCoroutine(GoToLevel("Baby3"));
    }

    public void LoadLevelFour()
    {
        StartCoroutine(GoToLevel("Olohuone1"));
    }

    public void LoadLevelFive()
    {
        StartCoroutine(GoToLevel("Olohuone2"));
    }

    public void LoadLevelSix()
    {
        StartCoroutine(GoToLevel("Olohuone3"));
    }

    public void LoadLevelSeven()
    {
        StartCoroutine(GoToLevel("Rattaissa1"));
    }

    public void LoadLevelEight()
    {
        StartCoroutine(GoToLevel("Rattaissa2"));
    }

    public void LoadLevelNine()
    {
        StartCoroutine(GoToLevel("Rattaissa3"));
    }

    public void LoadLevelTen()
    {
        StartCoroutine(GoToLevel("Mummola1Part1"));
    }

    public void LoadLevelEleven()
    {
        StartCoroutine(GoToLevel("AtticChild"));
    }

    public void LoadLevelTwelve()
    {
        StartCoroutine(GoToLevel("MummolaNavetta"));
    }

    public void LoadLevelThirteen()
    {
        StartCoroutine(GoToLevel("Huvipuisto1"));
    }

    public void LoadLevelFourteen()
    {
        StartCoroutine(GoToLevel("Huvipuisto2"));
    }

    public void LoadLevelFifteen()
    {
        StartCoroutine(GoToLevel("Huvipuisto3"));
    }

    public void LoadLevelSixteen()
    {
        StartCoroutine(GoToLevel("Treehouse1"));
    }

    public void LoadLevelSeventeen()
    {
        StartCoroutine(GoToLevel("Treehouse2"));
    }

    public void LoadLevelEighteen()
    {
        StartCoroutine(GoToLevel("Treehouse3"));
    }

    public void LoadLevelNineteen()
    {
        StartCoroutine(GoToLevel("ChildBoss"));
    }

    public void LoadLevelSmoothie()
    {
        StartCoroutine(GoToLevel("DemoSmoothie"));
    }

    /// <summary>
    /// Both this method and LoadLevelBicycleOne load "Bicycle1".
    /// </summary>
    public void LoadLevelBicycle()
    {
        StartCoroutine(GoToLevel("Bicycle1"));
    }

    public void LoadLevelShowcase()
    {
        StartCoroutine(GoToLevel("PuzzleTest2"));
    }
    public void LoadLevelSchoolOne()
    {
        StartCoroutine(GoToLevel("School1"));
    }
    public void LoadLevelSchoolTwo()
    {
        StartCoroutine(GoToLevel("School2"));
    }
    public void LoadLevelShchoolThree()
    {
        StartCoroutine(GoToLevel("School3"));
    }
    public void LoadLevelBicycleOne()
    {
        StartCoroutine(GoToLevel("Bicycle1"));
    }
    public void LoadLevelBicycleTwo()
    {
        StartCoroutine(GoToLevel("Bicycle2"));
    }
    public void LoadLevelBicycleThree()
    {
        StartCoroutine(GoToLevel("Bicycle3"));
    }

    public void LoadLevelCinemaOne()
    {
        StartCoroutine(GoToLevel("Cinema1"));
    }

    public void LoadLevelCinemaTwo()
    {
        StartCoroutine(GoToLevel("Cinema2"));
    }

    public void LoadLevelTwentyEight()
    {
        StartCoroutine(GoToLevel("Sewer1"));
    }

    public void LoadLevelTwentyNine()
    {
        StartCoroutine(GoToLevel("Sewer2"));
    }

    public void LoadLevelThirty()
    {
        StartCoroutine(GoToLevel("Party1"));
    }

    public void LoadLevelThirtyOne()
    {
        StartCoroutine(GoToLevel("Party2"));
    }

    public void LoadLevelThirtyTwo()
    {
        StartCoroutine(GoToLevel("Party3"));
    }

    public void LoadLevelThirtyThree()
    {
        StartCoroutine(GoToLevel("YoungBoss"));
    }

    /// <summary>
    /// Despite its place in the list, this method loads "OldBoss". The scene for each method is
    /// fixed only by the string passed here.
    /// </summary>
    public void LoadLevelFortyFive()
    {
        StartCoroutine(GoToLevel("OldBoss"));
    }

    public void LoadLevelThirtyFour()
    {
        StartCoroutine(GoToLevel("Work1"));
    }

    public void LoadLevelThirtyFive()
    {
        StartCoroutine(GoToLevel("Work2"));
    }

    public void LoadLevelThirtySix()
    {
        StartCoroutine(GoToLevel("Work3"));
    }

    public void LoadLevelThirtySeven()
    {
        StartCoroutine(GoToLevel("Holidays1"));
    }

    public void LoadLevelThirtyEight()
    {
        StartCoroutine(GoToLevel("Holidays2"));
    }

    public void LoadLevelThirtyNine()
    {
        StartCoroutine(GoToLevel("Holidays3"));
    }

    public void LoadLevelForty()
    {
        StartCoroutine(GoToLevel("Dementia1"));
    }

    public void LoadLevelFortyOne()
    {
        StartCoroutine(GoToLevel("Dementia2"));
    }

    public void LoadLevelFortyTwo()
    {
        StartCoroutine(GoToLevel("Dementia3"));
    }

    public void LoadLevelFortyThree()
    {
        StartCoroutine(GoToLevel("Eldercare1"));
    }

    public void LoadLevelFortyFour()
    {
        StartCoroutine(GoToLevel("Eldercare2"));
    }

    /// <summary>
    /// Shared by all the level loaders: random page sound, then "PageChange", then a 0.56 s wait
    /// split into two halves, then loading the given scene. The levelname must match a scene in the
    /// build.
    /// </summary>
    IEnumerator GoToLevel(string levelname)
    {

        // The music object is looked up again here but not used later in this coroutine. It
        // becomes null if no "MenuMusic" object exists.
        menumusic = GameObject.Find("MenuMusic");

        pageSounds[UnityEngine.Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
        Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
        // Two 0.28 s waits add up to 0.56 s, the same total as the menu transitions, so level
        // loads and page changes line up with the same animation.
        yield return new WaitForSeconds(0.28f);
        yield return new WaitForSeconds(0.28f);
        SceneManager.LoadScene(levelname);
    }
}

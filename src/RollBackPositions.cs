/*
 * Moves a stretching hand forward each physics step, records its path and rewinds it to grab
 * objects, and runs the level's opening sequence. While `movement.movementon` is true, FixedUpdate
 * moves the hand along its up vector, pushes its rotation onto `rotationstack` and extends both
 * trail meshes. A grab press while touching an object starts `rollbacktopoint`, which pops that
 * history back out, replays the trails in reverse and snaps the hand onto the trail's head. When
 * the rewind has no history left, it drops the object. `vainamoinen` runs once from Start and
 * plays the intro, tutorial cards and camera preview, then starts `ImmortalityWait`, which clears
 * the rollback flags and re-enables movement. The `rollingback`, `deathrollingback` and
 * `HowFastRollBack` fields are shared by the input handling in Update, the rewind coroutine and
 * `ImmortalityWait`, and other objects can reach them because they are public.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using System.Collections.Concurrent;
using InControl;
public class RollBackPositions : MonoBehaviour
{
    
    /// <summary>
    /// Main trail. Besides its mesh, its `centerPositions` list supplies the position the hand
    /// snaps to on each rewind step in PopStack.
    /// </summary>
    public TrailRendererWith2DCollider trailrender;
    /// <summary>
    /// Second trail, kept in lockstep with `trailrender`: each add, reverse and mesh call on one is
    /// repeated on the other.
    /// </summary>
    public TrailRendererWith2DCollider shadowRender;
    public GameObject rendererpoint;
    public GameObject rendererpointGrab;
    public MovementScript movement;
    public GrabAndPull grabber;
    public HandCollide handcollide;
    public GameObject pagepage;
    /// <summary>
    /// Set once the stretch achievement has been sent, so FixedUpdate reports it only once per
    /// instance of this component.
    /// </summary>
    private bool justacheck = false;
    /// <summary>
    /// Loaded from PlayerPrefs in Awake. When false, releasing the grab button drops a held object.
    /// When true, a second press of the button drops it.
    /// </summary>
    public bool grabToggle;
    public HandSounds sounds;
    public Transform hand;

    public Sprite wristband;
    public Material sleeve;
    public GameObject wristbandonthishand;

    /// <summary>
    /// Gets one entry per FixedUpdate step while moving and loses entries during rewind, so its
    /// count is the number of steps still to be undone.
    /// </summary>
    public Stack<Quaternion> rotationstack = new Stack<Quaternion>();
    /// <summary>
    /// Number of history entries PopStack undoes per call: 1 normally, 4 while the fast-rewind
    /// button is held. ImmortalityWait skips its pointer sprite swap when this equals 7; the shown
    /// code only assigns 1 and 4.
    /// </summary>
    public int HowFastRollBack = 1;
    /// <summary>
    /// Speed written back to `movement.speed` at the end of ImmortalityWait. Start sets it, and
    /// harakkamove can lower it.
    /// </summary>
    float normalspeed;

    private void Awake()
    {
        Cursor.visible = false;
        DontDestroyOnLoad(this.gameObject);
        Application.targetFrameRate = 60;

        // A missing key or a stored 0 gives false and a stored 1 gives true. Any other stored
        // value leaves the field at its serialized value.
        if (!PlayerPrefs.HasKey("GrabToggle"))
        {
            grabToggle = false;
        }
        else if (PlayerPrefs.GetInt("GrabToggle") == 0)
        {
            grabToggle = false;
        }
        else if (PlayerPrefs.GetInt("GrabToggle") == 1)
        {
            grabToggle = true;
        }

    }
    /// <summary>
    /// Lowers the speed restored by the next ImmortalityWait to a third of the current speed. For
    /// example, a speed of 0.3 gives 0.1. It does not change the live speed.
    /// </summary>
    public void harakkamove()
    {
        normalspeed = movement.speed/3f;
    }
    void Start()
    {
        wristbandonthishand.GetComponent<SpriteRenderer>().sprite = wristband;
        
        // Base speed to restore after each respawn. Boss scenes replace it below: a speed of 0.1
        // becomes 0.3, or 0.2 when `GloveHelpOn` is set.
        normalspeed = movement.speed;
        

        if (handcollide.nameofscene == "ChildBoss" || handcollide.nameofscene == "YoungBoss" || handcollide.nameofscene == "OldBoss")
        {
            normalspeed = movement.speed * 3;
            if (PointsScript.instance.GloveHelpOn)
            {
                print("GÖÖ! GÖÖ! GLOVE ON!");
                normalspeed = movement.speed * 2;
            }
        }

        // The next three checks create the stats keys with zero when absent, so later reads and
        // increments start from a defined value.
        if (!PlayerPrefs.HasKey("venypituus"))
        {
            PlayerPrefs.SetFloat("venypituus", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("Leveldeaths"))
        {
            PlayerPrefs.SetInt("Leveldeaths", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("Totaldeaths"))
        {
            PlayerPrefs.SetInt("Totaldeaths", 0);
            PlayerPrefs.Save();
        }
        // Per-scene keys are built by appending a suffix to the scene name, for example
        // "Sewer2deaths". They are seeded with 999 rather than 0 when absent.
        if (!PlayerPrefs.HasKey(handcollide.nameofscene + "deaths"))
        {
            PlayerPrefs.SetInt(handcollide.nameofscene + "deaths", 999);
        }
        if (!PlayerPrefs.HasKey(handcollide.nameofscene + "stretch"))
        {
            PlayerPrefs.SetFloat(handcollide.nameofscene + "stretch", 999);
        }
        // Writes out the two per-scene keys above, which are not saved where they are set.
        PlayerPrefs.Save();

        // The intro coroutine ends by starting ImmortalityWait, so movement begins only after the
        // intro finishes.
        StartCoroutine(vainamoinen());
        HowFastRollBack = 1;
    }

    /// <summary>
    /// Set when a grab starts the rewind and cleared in ImmortalityWait. While true, Update starts
    /// no new grab.
    /// </summary>
    public bool rollingback = false;
    /// <summary>
    /// Read here only to block input. ImmortalityWait clears it together with `rollingback`.
    /// </summary>
    public bool deathrollingback = false;
    public bool touchingobject = false;

    public float venypituusfloat;
    public float temporaryvenypituusfloat;
    public float totalvenypituusfloat;
    public bool dontstartyet;
    /// <summary>
    /// Becomes true when the player confirms at the end of the intro's camera preview. The restart
    /// input in Update is ignored until then.
    /// </summary>
    public bool letsrock;
    /// <summary>
    /// Cleared each time a tutorial card appears and set by the confirm input, which ends that
    /// card's wait loop.
    /// </summary>
    public bool continuepermission;
    /// <summary>
    /// Raised while a tutorial card waits, if no "Sarjis" object exists or its comic has been seen.
    /// A confirm press lowers it.
    /// </summary>
    public bool pausetusok;
    private GameObject arttu;
    public bool destroyerofme;
    /// <summary>
    /// Stays true until the intro's final step, and FixedUpdate ignores turning input while it is
    /// true.
    /// </summary>
    private bool startdyingcant = true;

    /// <summary>
    /// Level opening sequence, started once from Start. It plays the page animation and the
    /// menu-music fade, shows the comic and tutorial cards, and lets the player pan the camera
    /// until confirming. Only then does it spawn the player and start ImmortalityWait.
    /// </summary>
    public IEnumerator vainamoinen()
    {
        // A missing key defaults to 1, so the first launch plays the full intro. Later steps set
        // the key back to 0.
        if (!PlayerPrefs.HasKey("startanimation"))
        {
            PlayerPrefs.SetInt("startanimation", 1);
            PlayerPrefs.Save();
        }
        // Takes the first SpriteRenderer under the main camera. FixedUpdate finds it again if it
        // is destroyed.
        pagepage = Camera.main.GetComponentInChildren<SpriteRenderer>().gameObject;

        // On the full intro the per-level death counter is reset to zero.
        if (PlayerPrefs.GetInt("startanimation") == 1)
        {
            PlayerPrefs.SetInt("Leveldeaths", 0);
            PlayerPrefs.Save();

            if (GameObject.Find("Sarjis"))
            {
                // Enables the comic only if it is disabled and has not been seen yet.
                if(GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().sarjis.enabled == false && GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().seenalready == false)
                {
                    GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().sarjis.enabled = true;
                }
            }


            pagepage.GetComponent<SpriteRenderer>().enabled = true;
            Camera.main.GetComponentInChildren<Animator>().SetBool("Collectibles", true);
            Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageStart");
            Camera.main.GetComponent<OutlineEffect>().enabled = false;
            // The integer overload of Random.Range excludes its upper bound, so this picks index
            // 0, 1 or 2.
            SoundScript.instance.startsounds[Random.Range(0, 3)].GetComponent<AudioSource>().Play();

            // Halves the menu music four times over 0.25 + 0.2 + 0.2 + 0.2 = 0.85 s. A volume of 1
            // ends at 0.0625. Without menu music the else branch waits the same 0.85 s. Each step
            // looks the object up again because it can disappear during a wait.
            if (GameObject.Find("MenuMusic") && GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>())
            {

                yield return new WaitForSeconds(0.25f);
                if (GameObject.Find("MenuMusic"))
                {
                    GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume = GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume * 0.5f;
                }
                yield return new WaitForSeconds(0.2f);
                if (GameObject.Find("MenuMusic"))
                {
                    GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume = GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume * 0.5f;
                }
                yield return new WaitForSeconds(0.2f);
                if (GameObject.Find("MenuMusic"))
                {
                    GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume = GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume * 0.5f;
                }
                yield return new WaitForSeconds(0.2f);
                if (GameObject.Find("MenuMusic"))
                {
                    GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume = GameObject.Find("MenuMusic").GetComponentInChildren<AudioSource>().volume * 0.5f;
                }
            }
            else yield return new WaitForSeconds(0.85f);

            Camera.main.GetComponent<OutlineEffect>().enabled = true;

        }
        else if (PointsScript.instance.neededPoints > 0)
        {
            pagepage.GetComponent<SpriteRenderer>().enabled = true;
            Camera.main.GetComponentInChildren<Animator>().SetTrigger("GoWest");
        }
        else
        {
            pagepage.GetComponent<SpriteRenderer>().enabled = false;
            Camera.main.GetComponentInChildren<Animator>().SetTrigger("GoEast");
        }


        // Fires "Feidaa" only on a full intro with no points needed and a comic that has already
        // been seen.
        if (PointsScript.instance.neededPoints == 0 && GameObject.Find("Sarjis") && GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().seenalready && PlayerPrefs.GetInt("startanimation") == 1)
        {
            Camera.main.GetComponentInChildren<Animator>().SetTrigger("Feidaa");
        }



        if (GameObject.Find("MenuMusic"))
        {
            GameObject.Find("MenuMusic").transform.GetChild(0).gameObject.SetActive(false);
        }


        // Starts the game music if it is silent. Otherwise it asks SoundScript to fade the music
        // back.
        if (!SoundScript.instance.gamemusic.isPlaying)
        {
            SoundScript.instance.MusicOn();
        }
        else SoundScript.instance.MusicFadeBack();

        // On a full intro with an unseen comic, shows the comic and waits while it reports
        // `showing`.
        if (GameObject.Find("Sarjis") && !GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().seenalready && PlayerPrefs.GetInt("startanimation") == 1)
        {
            var sarja = GameObject.Find("Sarjis");

            sarja.GetComponent<SarjakuvaScripti>().Show();

            while (sarja.GetComponent<SarjakuvaScripti>().showing)
            {
                yield return new WaitForSeconds(0);
                StopAllCoroutines();
            }


        }


        PointsScript.instance.makePreparations();

        





        // Tutorial cards are shown only on a full intro. Each card waits for a confirm press or
        // for the game to pause, and pausing also ends the wait.
        if(GameObject.FindGameObjectsWithTag("TutorialCard").Length > 0 && PlayerPrefs.GetInt("startanimation") == 1)
        {
            
            var tutti = GameObject.FindGameObjectsWithTag("TutorialCard");
            Camera.main.GetComponent<OutlineEffect>().enabled = false;
            tutti[0].GetComponent<Animator>().SetTrigger("getu");
            continuepermission = false;
            if (!GameObject.Find("Sarjis"))
            {
                pausetusok = true;
            }
            if (GameObject.Find("Sarjis") && GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().seenalready == true)
            {
                pausetusok = true;
            }
            // Input is read only after one second, when the card has had time to play "getu".
            yield return new WaitForSeconds(1);
            while (continuepermission == false && !PointsScript.instance.Paused)
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
                {
                    continuepermission = true;
                    pausetusok = false;
                }
                yield return new WaitForSeconds(0);
            }

            // Unity's destroyed-object check skips the exit trigger if the first card was removed
            // during the wait.
            if (tutti[0])
            {
                tutti[0].GetComponent<Animator>().SetTrigger("godo");
            }
            yield return new WaitForSeconds(0.5f);
            // The second card and the card named "TUTTIRITARITUTORIAALI" are shown only when more
            // than one card has the tag.
            if (GameObject.FindGameObjectsWithTag("TutorialCard").Length > 1)
            {
                if (!GameObject.Find("Sarjis"))
                {
                    pausetusok = true;
                }
                if (GameObject.Find("Sarjis") && GameObject.Find("Sarjis").GetComponent<SarjakuvaScripti>().seenalready == true)
                {
                    pausetusok = true;
                }
                tutti[1].GetComponent<Animator>().SetTrigger("getu");
                continuepermission = false;
                yield return new WaitForSeconds(1);
                while (continuepermission == false && !PointsScript.instance.Paused)
                {
                    if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
                    {
                        continuepermission = true;
                        pausetusok = false;
                    }
                    yield return new WaitForSeconds(0);
                }
                tutti[1].GetComponent<Animator>().SetTrigger("godo");
                yield return new WaitForSeconds(0.5f);


                if (GameObject.Find("TUTTIRITARITUTORIAALI"))
                {
                    GameObject.Find("TUTTIRITARITUTORIAALI").GetComponent<Animator>().SetTrigger("getu");
                    continuepermission = false;
                    yield return new WaitForSeconds(1);
                    while (continuepermission == false && !PointsScript.instance.Paused)
                    {
                        if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
                        {
                            continuepermission = true;
                            pausetusok = false;
                        }
                        yield return new WaitForSeconds(0);
                    }
                    GameObject.Find("TUTTIRITARITUTORIAALI").GetComponent<Animator>().SetTrigger("godo");
                }

                yield return new WaitForSeconds(0.5f);


            }

            yield return new WaitForSeconds(0.5f);
            Camera.main.GetComponent<OutlineEffect>().enabled = true;
            // Clears the flag so that later runs of this coroutine take the short path.
            PlayerPrefs.SetInt("startanimation", 0);
            PlayerPrefs.Save();
        }


        // Covers the full intro when no tutorial cards exist, so the flag is still cleared.
        if(PlayerPrefs.GetInt("startanimation") == 1)
        {
            PlayerPrefs.SetInt("startanimation", 0);
            PlayerPrefs.Save();
        }
        PointsScript.instance.ready.SetActive(true);

        // Every object tagged "Tutorial" must carry a TutorialBubble.
        var tutoriaalit = GameObject.FindGameObjectsWithTag("Tutorial");

        for (int x = 0; x < tutoriaalit.Length; x++)
        {
            tutoriaalit[x].GetComponent<TutorialBubble>().SetBubbleOn();
        }


        // In help mode, a stored "LASIT" flag of 1 spawns the help stripe with the "Hmm" clip once
        // and clears the flag. HelpMe then starts whether or not that flag was set.
        if (PointsScript.instance.HelpIsOn)
        {
            if (!PlayerPrefs.HasKey("LASIT"))
            {
                PlayerPrefs.SetInt("LASIT", 0);
                PlayerPrefs.Save();
            }
            if (PlayerPrefs.GetInt("LASIT") == 1)
            {
                arttu = Instantiate((GameObject)Resources.Load("Prefabs/ApuStripe", typeof(GameObject)));
                arttu.GetComponent<AudioSource>().clip = Resources.Load("Sprites/HelpNumbers/Hmm", typeof(AudioClip)) as AudioClip;
                arttu.GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("LASIT", 0);
                PlayerPrefs.Save();
            }
            StartCoroutine(PointsScript.instance.HelpMe());
        }

        if (!PlayerPrefs.HasKey("HANSKAT"))
        {
            PlayerPrefs.SetInt("HANSKAT", 0);
            PlayerPrefs.Save();
        }
        // One-shot "HANSKAT" flag: plays the power-up clip, then spawns five stars fanned from 50
        // to 130 degrees below the hand's z angle in 20-degree steps, and clears the flag.
        if (PlayerPrefs.GetInt("HANSKAT") == 1)
        {
            arttu = Instantiate((GameObject)Resources.Load("Prefabs/ApuStripe", typeof(GameObject)));
            arttu.GetComponent<AudioSource>().clip = Resources.Load("Sprites/HelpNumbers/powerup", typeof(AudioClip)) as AudioClip;
            arttu.GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(0.1f);



            Instantiate((GameObject)Resources.Load("Prefabs/STAR", typeof(GameObject)), handcollide.handi.transform.position, Quaternion.Euler(0, 0, handcollide.handi.transform.eulerAngles.z-50));
            Instantiate((GameObject)Resources.Load("Prefabs/STAR", typeof(GameObject)), handcollide.handi.transform.position, Quaternion.Euler(0, 0, handcollide.handi.transform.eulerAngles.z-70));
            Instantiate((GameObject)Resources.Load("Prefabs/STAR", typeof(GameObject)), handcollide.handi.transform.position, Quaternion.Euler(0, 0, handcollide.handi.transform.eulerAngles.z-90));
            Instantiate((GameObject)Resources.Load("Prefabs/STAR", typeof(GameObject)), handcollide.handi.transform.position, Quaternion.Euler(0, 0, handcollide.handi.transform.eulerAngles.z-110));
            Instantiate((GameObject)Resources.Load("Prefabs/STAR", typeof(GameObject)), handcollide.handi.transform.position, Quaternion.Euler(0, 0, handcollide.handi.transform.eulerAngles.z-130));
            PlayerPrefs.SetInt("HANSKAT", 0);
            PlayerPrefs.Save();
        }

        
        



            yield return new WaitForSeconds(0.5f);

        // Camera preview: while waiting for confirm, left and right input moves the camera 0.2
        // units per frame. In non-boss scenes it moves horizontally, and "Sewer2" and "Work3" also
        // move it vertically with the same keys (left goes down, right goes up).
        while(letsrock == false)
        {
            if (handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "OldBoss")
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickLeft).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadLeft).IsPressed || KeyBindingManager.GetKey(keyType.left))
                {
                    PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Fade");
                    // A step that stays inside minus `offsetX` is taken. One that would pass it by
                    // less than 0.2 snaps to the corner (-offsetX, -offsetY), which also moves y.
                    // For example, with offsetX 5 and x at -4.9, -5.1 fails the first test, passes
                    // -5.1 > -5.2, and snaps.
                    if (Camera.main.GetComponent<CameraScript>().CheckMap() && Camera.main.transform.position.x - 0.2f > -Camera.main.GetComponent<CameraScript>().offsetX)
                    {
                        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - 0.2f, Camera.main.transform.position.y, -10);
                    }
                    else if (Camera.main.GetComponent<CameraScript>().CheckMap())
                    {
                        if (Camera.main.transform.position.x - 0.2f > -Camera.main.GetComponent<CameraScript>().offsetX - 0.2f)
                        {
                            Camera.main.transform.position = new Vector3(-Camera.main.GetComponent<CameraScript>().offsetX, -Camera.main.GetComponent<CameraScript>().offsetY, -10);
                        }
                    }

                }
            }
            if (handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "OldBoss")
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickRight).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadRight).IsPressed || KeyBindingManager.GetKey(keyType.right))
                {
                    PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Fade");
                    // Mirror of the left case: a step past `offsetX` snaps to the corner (offsetX,
                    // offsetY).
                    if (Camera.main.GetComponent<CameraScript>().CheckMap() && Camera.main.transform.position.x + 0.2f < Camera.main.GetComponent<CameraScript>().offsetX)
                    {
                        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + 0.2f, Camera.main.transform.position.y, -10);
                    }
                    else if (Camera.main.GetComponent<CameraScript>().CheckMap())
                    {
                        if (Camera.main.transform.position.x + 0.2f < Camera.main.GetComponent<CameraScript>().offsetX + 0.2f)
                        {
                            Camera.main.transform.position = new Vector3(Camera.main.GetComponent<CameraScript>().offsetX, Camera.main.GetComponent<CameraScript>().offsetY, -10);
                        }
                    }
                }
            }

            if (handcollide.nameofscene == "Sewer2" || handcollide.nameofscene == "Work3")
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickLeft).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadLeft).IsPressed || KeyBindingManager.GetKey(keyType.left))
                {
                    PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Fade");
                    // Same clamping on y against `offsetY`. An overshoot snaps both axes to the
                    // lower corner.
                    if (Camera.main.GetComponent<CameraScript>().CheckMap() && Camera.main.transform.position.y - 0.2f > -Camera.main.GetComponent<CameraScript>().offsetY)
                    {
                        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.2f, -10);
                    }
                    else if (Camera.main.GetComponent<CameraScript>().CheckMap())
                    {
                        if (Camera.main.transform.position.y - 0.2f > -Camera.main.GetComponent<CameraScript>().offsetY - 0.2f)
                        {
                            Camera.main.transform.position = new Vector3(-Camera.main.GetComponent<CameraScript>().offsetX, -Camera.main.GetComponent<CameraScript>().offsetY, -10);
                        }
                    }

                }
            }
            if (handcollide.nameofscene == "Sewer2" || handcollide.nameofscene == "Work3")
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickRight).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadRight).IsPressed || KeyBindingManager.GetKey(keyType.right))
                {
                    PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Fade");
                    if (Camera.main.GetComponent<CameraScript>().CheckMap() && Camera.main.transform.position.y + 0.2f < Camera.main.GetComponent<CameraScript>().offsetY)
                    {
                        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.2f, -10);
                    }
                    else if (Camera.main.GetComponent<CameraScript>().CheckMap())
                    {
                        if (Camera.main.transform.position.y + 0.2f < Camera.main.GetComponent<CameraScript>().offsetY + 0.2f)
                        {
                            Camera.main.transform.position = new Vector3(Camera.main.GetComponent<CameraScript>().offsetX, Camera.main.GetComponent<CameraScript>().offsetY, -10);
                        }
                    }
                }
            }

            // Yields a frame so that the loop polls input once per frame.
            yield return new WaitForSeconds(0);

            if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
            {
                PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Fadeback");
                if (handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "OldBoss")
                {
                    // Glides the camera back at 0.5 units per frame. MoveTowards lands exactly on
                    // the target, so the exact equality checks end the loops. In "Huvipuisto1" the
                    // loop does not wait for y.
                    while (Camera.main.transform.position.x != Camera.main.GetComponent<CameraScript>().camerapospos.x)
                    {
                        yield return new WaitForSeconds(0);
                        Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, Camera.main.GetComponent<CameraScript>().camerapospos, 0.5f);
                    }
                    while (Camera.main.transform.position.y != Camera.main.GetComponent<CameraScript>().camerapospos.y && handcollide.nameofscene != "Huvipuisto1")
                    {
                        yield return new WaitForSeconds(0);
                        Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, Camera.main.GetComponent<CameraScript>().camerapospos, 0.5f);
                    }
                }

                letsrock = true;
            }
        }


        // Runs only when a next collectible exists.
        if(PointsScript.instance.nextKerattava != null)
        {
            PointsScript.instance.ColoriChange();
            PointsScript.instance.RemoveNumerot();
        }
        

        if (GameObject.FindGameObjectWithTag("Spawn"))
        {
            GameObject.FindGameObjectWithTag("Spawn").GetComponent<SpawnPlayer>().StartSpawn();
        }
        PlayerPrefs.SetInt("startanimation", 0);
        PlayerPrefs.Save();
        
        // ImmortalityWait starts the hand moving. Turning stays blocked until `startdyingcant`
        // clears about 1.1 s later.
        StartCoroutine(ImmortalityWait());
        PointsScript.instance.ready.GetComponent<Animator>().SetTrigger("Remove");
        yield return new WaitForSeconds(0.2f);
        PointsScript.instance.grabit.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        PointsScript.instance.grabit.GetComponent<Animator>().SetTrigger("Remove");
        yield return new WaitForSeconds(0.3f);
        startdyingcant = false;
        // In boss scenes the "HeavyBallero" object is started 0.1 s after turning is enabled.
        if (handcollide.nameofscene == "ChildBoss" || handcollide.nameofscene == "YoungBoss" || handcollide.nameofscene == "OldBoss")
        {
            yield return new WaitForSeconds(0.1f);
            GameObject.FindGameObjectWithTag("HeavyBallero").GetComponent<HarakanLiikuttaja>().startit();
        }

        



    }






    /// <summary>
    /// Tears down this object, which was kept across scenes by Awake, along with the trail objects
    /// and every object tagged "ScriptsObject", "SaveMe" or "SaveMe2". The trails are separate
    /// objects, so they are destroyed explicitly.
    /// </summary>
    public void escape()
    {
        Destroy(gameObject);
        Destroy(GameObject.FindGameObjectWithTag("ScriptsObject"));
        Destroy(trailrender.trail.gameObject);
        Destroy(shadowRender.trail.gameObject);
        Destroy(GameObject.FindGameObjectWithTag("SaveMe"));
        var destroythese = GameObject.FindGameObjectsWithTag("SaveMe2");
        for (int i = 0; i < destroythese.Length; i++)
        {
            Destroy(destroythese[i]);
        }
    }






    void FixedUpdate()
    {


        // The test is `venypituusfloat` > 5000. At 1.15 per moving step that takes 4348 steps,
        // about 109 s at a fixedDeltaTime of 0.025. Boss scenes add 11 per step but are excluded
        // here.
        if(((venypituusfloat/100) > 50) && justacheck == false && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "OldBoss")
        {
            GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Whatastretch");
            justacheck = true;
        }
        

        if(pagepage == null)
        {
            pagepage = Camera.main.GetComponentInChildren<SpriteRenderer>().gameObject;
        }

        if (movement.movementon == true)
        {
            // Moves `movement.speed` units per physics step rather than per second. Changing
            // Time.fixedDeltaTime therefore changes real-time speed: 0.025 gives 40 steps per
            // second, and 0.011 gives about 91.
            gameObject.GetComponent<Transform>().Translate(transform.up * movement.speed, Space.World);
            if (handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "OldBoss")
            {
                venypituusfloat = venypituusfloat + 1.15f;
            }
            else venypituusfloat = venypituusfloat + 11;
            // One rotation push and one trail vertex attempt per step. PopStack undoes them in the
            // same pairing.
            rotationstack.Push(hand.rotation);
            trailrender.TryAddVertices();
            shadowRender.TryAddVertices();
            trailrender.SetMesh();
            shadowRender.SetMesh();

            if (!PointsScript.instance.Paused)
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickLeft).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadLeft).IsPressed || KeyBindingManager.GetKey(keyType.left))
                {
                    // Turning is ignored until the intro finishes, but the meshes are still
                    // refreshed.
                    if (startdyingcant == false)
                    {
                        movement.TurnLeft();
                    }
                    trailrender.SetMesh();
                    shadowRender.SetMesh();
                }

                if (InputManager.ActiveDevice.GetControl(InputControlType.LeftStickRight).IsPressed || InputManager.ActiveDevice.GetControl(InputControlType.DPadRight).IsPressed || KeyBindingManager.GetKey(keyType.right))
                {
                    if (startdyingcant == false)
                    {
                        movement.TurnRight();
                    }
                    trailrender.SetMesh();
                    shadowRender.SetMesh();
                }
            }
        }
    }



    void Update()
    {
        trailrender.SetMesh();
        shadowRender.SetMesh();


        // The camera follows only while the hand moves and CameraScript is enabled.
        if (movement.movementon == true && Camera.main.GetComponent<CameraScript>().enabled == true)
        {
            Camera.main.GetComponent<CameraScript>().moveCamera();
        }



        if (handcollide.touchMe == true && !PointsScript.instance.Paused)
        {

            // A grab starts only when the hand touches a target, no rewind of either kind is
            // running and the game is not paused. Holding the button also counts as a press, so
            // touching a target while it is held grabs at once.
            if (rollingback == false && deathrollingback == false && !PointsScript.instance.Paused)
            {
                if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).IsPressed || KeyBindingManager.GetKey(keyType.up))
                {
                    if (handcollide.GrabThisObject != null && rollingback == false && !PointsScript.instance.Paused)
                    {
                        rollingback = true;
                        grabber.GrabMeTightGoodSir(handcollide.GrabThisObject);

                        // Help-mode bookkeeping. Grabbing the expected next object increments its
                        // `sohimiskerrat`. For other numbered objects, a check is chosen by
                        // `maximisohimiset` (1, 2 or 3) and the current `sohimiskerrat`, and each
                        // check can call Lopeta.
                        if (PointsScript.instance.HelpIsOn == true)
                        {
                            if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>() && handcollide.GrabThisObject == PointsScript.instance.nextKerattava)
                            {
                                handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat = handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat + 1;
                            }
                            else if (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>() && handcollide.GrabThisObject != PointsScript.instance.nextKerattava)
                            {
                                if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().maximisohimiset == 1)
                                {
                                    if (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi > PointsScript.instance.nextLaskuri)
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                }
                                if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().maximisohimiset == 2)
                                {
                                    // `&&` binds tighter than `||`, so this reads as count <= 1
                                    // and either (pariorderi == -99 and pariorderi2 != -99) or
                                    // pariorderi > nextLaskuri. For example, count 0, pariorderi 7
                                    // and nextLaskuri 5 calls Lopeta.
                                    if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat <= 1 && (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 != -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi > PointsScript.instance.nextLaskuri))
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                    else if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat == 2 && (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 == -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 > PointsScript.instance.nextLaskuri))
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                }
                                if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().maximisohimiset == 3)
                                {
                                    // Same pattern with three slots: count 1 or less tests
                                    // pariorderi, count 2 tests pariorderi2 and count 3 tests
                                    // pariorderi3 against nextLaskuri, each alongside its -99
                                    // combination.
                                    if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat <= 1 && (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 != -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi3 != -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi > PointsScript.instance.nextLaskuri))
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                    else if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat == 2 && (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi3 != -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 > PointsScript.instance.nextLaskuri))
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                    else if (handcollide.GrabThisObject.GetComponent<OrderNumSohittu>().sohimiskerrat == 3 && (handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi2 == -99 && handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi3 == -99 || handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().pariorderi3 > PointsScript.instance.nextLaskuri))
                                    {
                                        handcollide.GrabThisObject.GetComponent<OrderNumberSkripti>().Lopeta();
                                    }
                                }
                            }
                        }

                        RollBackToPointStart();
                    }
                }
            }
            else if (grabToggle == false)
            {
                if ((rollingback == true && deathrollingback == false) && handcollide.GrabThisObject && !handcollide.GrabThisObject.GetComponent<OpenSomethingScript>())
                {
                    if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasReleased || KeyBindingManager.GetKeyUp(keyType.up))
                    {
                        if(!PointsScript.instance.Paused && grabber.rb && !grabber.rb.GetComponent<OpenSomethingScript>())
                        {
                            grabber.DropObject();
                        }
                    }
                }
            }
            else if(grabToggle == true)
            {
                if ((rollingback == true && deathrollingback == false) && handcollide.GrabThisObject && !handcollide.GrabThisObject.GetComponent<OpenSomethingScript>())
                {
                    if (InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up))
                    {
                        if (!PointsScript.instance.Paused && grabber.rb && !grabber.rb.GetComponent<OpenSomethingScript>())
                        {
                            grabber.DropObject();
                        }
                    }
                }
            }
        }

        


        // While a grab rewind runs, the fast button sets four history entries per PopStack call,
        // and releasing it sets one again.
        if (rollingback == true && deathrollingback == false && !PointsScript.instance.Paused && handcollide.GrabThisObject && !handcollide.GrabThisObject.GetComponent<OpenSomethingScript>())
        {
            if (InputManager.ActiveDevice.GetControl(InputControlType.RightBumper).WasPressed || InputManager.ActiveDevice.GetControl(InputControlType.Action3).WasPressed ||  KeyBindingManager.GetKeyDown(keyType.down))
            {
                HowFastRollBack = 4;

            }
            else if ((InputManager.ActiveDevice.GetControl(InputControlType.RightBumper).WasReleased || InputManager.ActiveDevice.GetControl(InputControlType.Action3).WasReleased ||  KeyBindingManager.GetKeyUp(keyType.down)))
            {
                HowFastRollBack = 1;
            }
        }
        else if (deathrollingback == false && !PointsScript.instance.Paused && !handcollide.GrabThisObject && handcollide.nameofscene != "ChildBoss" && handcollide.nameofscene != "YoungBoss" && handcollide.nameofscene != "OldBoss")
        {
            // While moving freely outside boss scenes, the same button shortens the physics step
            // to 0.011 s and lowers `turnspeed`. That gives about 91 instead of 40 movement steps
            // per second. Releasing the button restores 0.025 s and 3.5.
            if (InputManager.ActiveDevice.GetControl(InputControlType.RightBumper).WasPressed || InputManager.ActiveDevice.GetControl(InputControlType.Action3).WasPressed || KeyBindingManager.GetKeyDown(keyType.down))
            {
                Time.fixedDeltaTime = 0.011f;
                movement.turnspeed = 2.1f;
            }
            else if ((InputManager.ActiveDevice.GetControl(InputControlType.RightBumper).WasReleased || InputManager.ActiveDevice.GetControl(InputControlType.Action3).WasReleased || KeyBindingManager.GetKeyUp(keyType.down)))
            {
                Time.fixedDeltaTime = 0.025f;
                movement.turnspeed = 3.5f;
            }
        }


        if(!deathrollingback)
        {
            // Restart input: after the intro, sets hitpoints to 1 and starts the losing rewind on
            // HandCollide. The gamepad button is checked with IsPressed, so it fires on every
            // frame it is held.
            if (InputManager.ActiveDevice.GetControl(InputControlType.Action4).IsPressed || KeyBindingManager.GetKeyDown(keyType.forward))
            {
                if (!PointsScript.instance.Paused && letsrock == true)
                {
                    PointsScript.instance.hitpoints = 1;
                    handcollide.StartLoseRollBack(true);
                }
            }
        }
    }



    /// <summary>
    /// Restores the normal physics step and turn speed before rewinding, so a held speed boost does
    /// not carry into the rewind. It then stops the hand's velocity and switches to the
    /// stretch-back music.
    /// </summary>
    private void RollBackToPointStart()
    {
        movement.turnspeed = 3.5f;
        Time.fixedDeltaTime = 0.025f;
        movement.SetVelocityZero();
        sounds.StretchBackMusicOn();
        StartCoroutine(rollbacktopoint());
    }

    /// <summary>
    /// Calls PopStack every 0.015 s or more, which at the 60 fps target from Awake is about once
    /// per frame, until the rotation stack is empty. It then drops the object. For example, 200
    /// entries take 200 calls at speed 1 and 50 calls at speed 4.
    /// </summary>
    public IEnumerator rollbacktopoint()
    {
        int counter = 0;
        while (counter == 0)
        {
            if (rotationstack.Count != 0)
            {
                PopStack();
            }
            else counter = 1;

            yield return new WaitForSeconds(0.015f);
        }
        grabber.DropObject();
    }


   



    /// <summary>
    /// Undoes up to `HowFastRollBack` steps, stopping early if the stack runs out. Each step
    /// reverses one vertex on both trails and restores the hand rotation. It then moves the hand to
    /// the trail's first center position, so the hand follows the shrinking trail head.
    /// </summary>
    public void PopStack()
    {
        for(int i = 0; i < HowFastRollBack; i++)
        {
            if (rotationstack.Count != 0)
            {
                if (Camera.main.GetComponent<CameraScript>().enabled == true)
                {
                    Camera.main.GetComponent<CameraScript>().moveCamera();
                }
                trailrender.TryReverseAddVertices();
                trailrender.SetMesh();
                shadowRender.TryReverseAddVertices();
                shadowRender.SetMesh();
                hand.rotation = rotationstack.Pop();
                hand.position = trailrender.centerPositions.First.Value;
            }
        }
    }





    /// <summary>
    /// Restores the normal physics step and turn speed, and stops every coroutine on this object
    /// and on HandCollide, including an unfinished intro or rewind. It then restarts
    /// ImmortalityWait.
    /// </summary>
    public void StartImmortalityWait()
    {
        Time.fixedDeltaTime = 0.025f;
        movement.turnspeed = 3.5f;
        StopAllCoroutines();
        handcollide.StopAllCoroutines();
        StartCoroutine(ImmortalityWait());

    }



    /// <summary>
    /// Ends a rewind and resumes movement. It switches the pointer sprites, settles the
    /// stretch-back music, clears the rollback flags and waits 0.7 s. It then restarts the game
    /// music if it is silent, opens the thumb, starts movement again and restores `normalspeed`.
    /// </summary>
    public IEnumerator ImmortalityWait()
    {
        handcollide.DieFromWalls();

        if (HowFastRollBack != 7)
        {
            rendererpoint.GetComponent<SpriteRenderer>().enabled = true;
            rendererpointGrab.GetComponent<SpriteRenderer>().enabled = false;
        }

        // In local multiplayer the stretch-back music stops only if exactly one player is still
        // rewinding. This instance's flags are cleared after the count, so it counts itself. With
        // two players rewinding the count is 2 and the music keeps playing.
        if(LocalMulti.instance.multiplayer == true)
        {
            GameObject[] tunk = GameObject.FindGameObjectsWithTag("Player");
            int counter = 0;
            for(int i = 0; i < tunk.Length; i++)
            {
                if(tunk[i].GetComponent<RollBackPositions>().rollingback == true || tunk[i].GetComponent<RollBackPositions>().deathrollingback == true)
                {
                    counter++;
                }
            }
            if(counter == 1)
            {
                sounds.StretchBackMusicOff();
                counter = 0;
            }

        }
        else
        sounds.StretchBackMusicOff();
        
        rollingback = false;
        deathrollingback = false;
        HowFastRollBack = 1;

        // Resetting the flags before the wait lets the player grab again during these 0.7 s,
        // although movement does not restart until the wait ends.
        yield return new WaitForSeconds(0.7f);


        if(SoundScript.instance && !SoundScript.instance.gamemusic.isPlaying)
        {
            SoundScript.instance.MusicOn();
        }

        

        if (handcollide.thumb.activeSelf == true)
        {
            handcollide.thumb.GetComponent<Animator>().SetInteger("Grab",0);
        }
            movement.StartTheDamnThing();
        movement.speed = normalspeed;
    }
}

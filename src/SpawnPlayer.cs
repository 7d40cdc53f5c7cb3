/*
 * Spawns the player hand at this marker and animates it into place. Start picks the source object:
 * the LocalMulti hand in multiplayer, or a glove prefab from Resources when GloveHelpOn is set. It
 * copies apparel, sleeve, width and age settings onto that object's RollBackPositions,
 * instantiates it as z, and slides z upward. StartSpawn later slides z back down and destroys the
 * marker. Settings are written to the source before Instantiate, so the copy inherits them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnPlayer : MonoBehaviour
{
    /// <summary>
    /// Ranges from 1 to 4. Start subtracts one to index LocalMulti.instance.hands.
    /// </summary>
    public int HandColor1to4 = 1;
    public int whatcontrolstouse1to4 = 1;
    public GameObject spawnedPlayer;
    /// <summary>
    /// apparels and materials are indexed by apparelNumber, so it must stay below their length (6
    /// by default).
    /// </summary>
    public Sprite[] apparels = new Sprite[6];
    public Material[] materials = new Material[6];
    public int age1babyJNE;
    public int apparelNumber;
    public float playerScale = 1f;

    public float playerSpeed = 4.5f;
    public float playerTurnSpeed = 4.5f;


    public float sleevesize;



    private GameObject x;
    private GameObject z;

    // Use this for initialization
    void Start()
    {

        // In multiplayer the inspector's spawnedPlayer is replaced by the chosen hand. For
        // example, HandColor1to4 = 2 selects hands[1].
        if (LocalMulti.instance.multiplayer)
        {
            spawnedPlayer = LocalMulti.instance.hands[HandColor1to4 - 1];
            ChangeApparel();
        }
        // These writes change spawnedPlayer itself, not a copy, so the values remain on that
        // source object afterwards.
        spawnedPlayer.GetComponent<RollBackPositions>().wristband = apparels[apparelNumber];
        spawnedPlayer.GetComponent<RollBackPositions>().sleeve = materials[apparelNumber];
        // A sleevesize of zero keeps the source object's own trail width.
        if (sleevesize != 0)
        {
            spawnedPlayer.GetComponent<RollBackPositions>().trailrender.widthStart = sleevesize;
        }

        GetComponent<SpriteRenderer>().enabled = false;

        spawnedPlayer.GetComponent<RollBackPositions>().sounds.age1baby2kid3adult4oldie = age1babyJNE;

        // Leveldeaths only drives a log message here.
        if (PlayerPrefs.GetInt("Leveldeaths") < 7)
        {

            print("Et tarvitse apua"+ PlayerPrefs.GetInt("Leveldeaths"));
        }

        if (PointsScript.instance.GloveHelpOn == false)
        {
            // In the three boss scenes the trail collider is turned off on the source before
            // cloning; in every other scene it is turned on.
            if(SceneManager.GetActiveScene().name=="ChildBoss" || SceneManager.GetActiveScene().name == "OldBoss"||
                SceneManager.GetActiveScene().name == "YoungBoss")
            {
                spawnedPlayer.GetComponent<RollBackPositions>().trailrender.colliderEnabled = false;
            }

            else
            {
                spawnedPlayer.GetComponent<RollBackPositions>().trailrender.colliderEnabled = true;
            }
            z = Instantiate(spawnedPlayer, transform.position, transform.rotation);
        }
        if (PointsScript.instance.GloveHelpOn == true)
        {

            // The glove prefab is chosen by a substring of the name. "PivotChild" also matches
            // "PivotChildJAHTAUS", so the longer name has to be tested first. If no name matches,
            // x keeps its earlier value, which is null on the first run.
            if (spawnedPlayer.name.Contains("PivotSenior"))
            {
                x = Resources.Load("Prefabs/PivotGloveSenior", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotMidAge"))
            {
                x = Resources.Load("Prefabs/PivotGloveMidAge", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotAdult"))
            {
                x = Resources.Load("Prefabs/PivotGloveAdult", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotYoungJAHTAUS"))
            {
                x = Resources.Load("Prefabs/PivotGloveYoungJAHTAUS", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotTeen"))
            {
                x = Resources.Load("Prefabs/PivotGloveTeen", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotChildJAHTAUS"))
            {
                x = Resources.Load("Prefabs/PivotGloveChildJAHTAUS", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotChild"))
            {
                x = Resources.Load("Prefabs/PivotGloveChild", typeof(GameObject)) as GameObject;
            }

            else if (spawnedPlayer.name.Contains("PivotBaby"))
            {
                x = Resources.Load("Prefabs/PivotGloveBaby", typeof(GameObject)) as GameObject;
            }



            if (SceneManager.GetActiveScene().name == "ChildBoss" || SceneManager.GetActiveScene().name == "OldBoss" ||
                SceneManager.GetActiveScene().name == "YoungBoss")
            {
                x.GetComponent<RollBackPositions>().trailrender.colliderEnabled = false;
            }

            else
            {
                x.GetComponent<RollBackPositions>().trailrender.colliderEnabled = true;
            }
            x.GetComponent<RollBackPositions>().sleeve = materials[apparelNumber];

            // Without a sleevesize override, the glove takes the trail width of the normal hand it
            // replaces.
            if (sleevesize == 0)
            {

                x.GetComponent<RollBackPositions>().trailrender.widthStart = spawnedPlayer.GetComponent<RollBackPositions>().trailrender.widthStart;
            }

            else if (sleevesize != 0)
            {
                x.GetComponent<RollBackPositions>().trailrender.widthStart = sleevesize;
            }

            x.GetComponent<RollBackPositions>().sounds.age1baby2kid3adult4oldie = age1babyJNE;

            z = Instantiate(x, transform.position, transform.rotation);
            // The BoxingGlove on PointsScript's object receives the spawned glove's HandCollide.
            PointsScript.instance.GetComponent<BoxingGlove>().SetGloveOn(z.GetComponent<HandCollide>());
        }
        
        
        StartCoroutine(moveupanddown(z));
    }

    IEnumerator moveupanddown(GameObject x)
    {
        // Ten steps of 0.1 units raise the hand by 1 unit in total. When startanimation is 1, the
        // rise starts after a 1-second delay.
        int i = 10;
        if (PlayerPrefs.GetInt("startanimation") == 1)
        {
            yield return new WaitForSeconds(1F);
        }

      while (i>0)
        {
            // 0.002 seconds is shorter than a frame, so each step effectively takes one frame.
            yield return new WaitForSeconds(0.002f);
            x.transform.Translate(Vector3.up * 0.1f);

        i--;



        }
        
    }
    public void StartSpawn()
    {
        StartCoroutine(movedownandstart());
    }
    /// <summary>
    /// Twenty steps of -0.05 lower z by 1 unit, undoing moveupanddown, before the marker destroys
    /// itself. z is set in Start, so StartSpawn must be called after Start has run.
    /// </summary>
    IEnumerator movedownandstart()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        int i = 20;
        while (i > 0)
        {
            yield return new WaitForSeconds(0.01f);
            z.transform.Translate(Vector3.up * -0.05f);

            i--;

        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs only in multiplayer. Besides apparel, it applies this marker's scale, speed and turn
    /// speed to the chosen hand.
    /// </summary>
    private void ChangeApparel()
    {
        spawnedPlayer.GetComponent<RollBackPositions>().wristband = apparels[apparelNumber];
        spawnedPlayer.GetComponent<RollBackPositions>().sleeve = materials[apparelNumber];
        spawnedPlayer.transform.localScale = new Vector3(playerScale, playerScale, playerScale);
        spawnedPlayer.GetComponent<MovementScript>().speed = playerSpeed;
        spawnedPlayer.GetComponent<MovementScript>().turnspeed = playerTurnSpeed;
    }
}

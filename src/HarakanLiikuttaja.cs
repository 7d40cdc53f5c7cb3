/*
 * Moves this object along a chain of scene waypoints and then runs a scene-dependent finish. Start
 * gathers the waypoints into the nextpoint stack and takes the first target, startit switches on
 * movement and applies any glove-help slowdown, and FixedUpdate steps toward the current target
 * and pops the next one on each arrival. Once the stack is empty it either releases pulleropullo
 * and heads for karkupaikka, or in OldBoss ends the level. The singles flag lets that finish run
 * once, after which arrivals only let the player's HandCollide continue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HarakanLiikuttaja : MonoBehaviour
{
    /// <summary>
    /// Distance covered per FixedUpdate by MoveTowards; it is not scaled by time, and each startit
    /// call with glove help divides it.
    /// </summary>
    public float speed = 5f;
    private bool moving;
    public GameObject moveToThis;
    public GameObject pulleropullo;
    public GameObject karkupaikka;
    public bool singles;
    public Animator taustaliike;
    public Animator taustaliike2;
    /// <summary>
    /// Holds the remaining waypoints, with the next target on top.
    /// </summary>
    public System.Collections.Stack nextpoint = new System.Collections.Stack();
    /// <summary>
    /// Upper bound for the random sound roll made on each arrival; the value 999 turns the roll
    /// off.
    /// </summary>
    public int kuinkausein = 12;
    public bool karkuunmen;
    public GameObject harakka1;
    public GameObject harakka2;
    public GameObject roiskeet;

    // Start is called before the first frame update
    void Start()
    {

        // Waypoints are looked up by the name "1 (i)" for i from the count of
        // CollusionFruit-tagged objects down to 1, so that count must match the numbered points.
        // Pushing in descending order leaves "1 (1)" on top: with 3 tagged objects the pushes are
        // 3, 2, 1 and the pops give 1, 2, 3.
        int numofpoints = GameObject.FindGameObjectsWithTag("CollusionFruit").Length;
        
        for (int i = numofpoints; i > 0; i--)
        {
            GameObject movePoint = GameObject.Find("1 (" + i.ToString() + ")");

            if (movePoint != null)
            {
                // Waypoint sprites are hidden so only their positions matter; names with no
                // matching object are skipped.
                movePoint.GetComponent<SpriteRenderer>().enabled = false;
            }


            if (movePoint != null)
            {
                nextpoint.Push(movePoint);
            }

        }

        // At least one waypoint must be found, since Pop on an empty Stack throws
        // InvalidOperationException.
        moveToThis = nextpoint.Pop() as GameObject;

    }
    private void OnTriggerEnter2D(Collider2D ploo)
    {
        if (ploo.gameObject.tag == "ObjectHand")
        {

        }
        else if (ploo.gameObject.tag == "Player")
        {

        }


    }

    void FixedUpdate()
    {
        if (moving == true)
        {

            if (transform.position != moveToThis.transform.position)
            {
                // MoveTowards lands exactly on the target once it is within speed of it, which
                // lets the arrival check below fire.
                transform.position = Vector2.MoveTowards(transform.position, moveToThis.transform.position, speed);
            }
        }
        // The arrival check does not depend on moving, so it is evaluated every physics step.
        if (transform.position == moveToThis.transform.position)
        {
            if (moveToThis.GetComponent<CrocoTurner>() != null)
            {
                moveToThis.GetComponent<CrocoTurner>().tinaTurneri();
            }

            if (nextpoint.Count != 0)
            {
                moveToThis = nextpoint.Pop() as GameObject;
                if(kuinkausein != 999)
                {
                    // Random.Range with ints excludes the upper bound, so with kuinkausein 12 the
                    // roll is 0 to 11: 0 plays this object's sound and 1 plays harakka1's, each
                    // with a 1 in 12 chance.
                    int audioplaypercent = Random.Range(0, kuinkausein);
                    if (audioplaypercent == 0)
                    {
                        this.gameObject.GetComponent<AudioSource>().Play();
                    }
                    if(audioplaypercent == 1)
                    {
                        harakka1.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else if(singles == false && pulleropullo != null)
            {
                // Reached when the stack is empty, singles is still false and pulleropullo is set.
                // Outside OldBoss, pulleropullo becomes a dynamic body, is unparented and reset to
                // unit scale, harakka1 is swapped for harakka2, the camera script and background
                // animators stop, and the target becomes karkupaikka.
                if(GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene != "OldBoss")
                {
                    transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
                    pulleropullo.GetComponent<Rigidbody2D>().isKinematic = false;
                    if (GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "YoungBoss")
                    {
                        // In YoungBoss the polygon collider is swapped for the box collider and
                        // the splash coroutine plays.
                        pulleropullo.GetComponent<PolygonCollider2D>().enabled = false;
                        pulleropullo.GetComponent<BoxCollider2D>().enabled = true;
                        StartCoroutine(Krokoveteen());
                    }
                    // Unparenting detaches pulleropullo from its parent while keeping its world
                    // position.
                    pulleropullo.transform.SetParent(null);
                    harakka1.SetActive(false);
                    harakka2.SetActive(true);
                    pulleropullo.transform.localScale = new Vector3(1f, 1f, 1f);
                    pulleropullo.GetComponent<TagChange>().FinalChange();
                    GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().sounds.PlaySuccessSound();
                    moveToThis = karkupaikka;
                    singles = true;
                    harakka2.GetComponent<AudioSource>().Play();
                    Camera.main.GetComponent<CameraScript>().enabled = false;
                    karkuunmen = true;
                    // taustaliike2 has no null check of its own, so it must be assigned whenever
                    // taustaliike is.
                    if(taustaliike != null)
                    {
                        taustaliike.enabled = false;
                        taustaliike2.enabled = false;
                    }
                    GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().harakkamove();
                }
                else if(GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "OldBoss")
                {
                    // OldBoss does not release pulleropullo: harakka1 gets its PUFF trigger,
                    // ENDER's endthis is called, and kuinkausein 999 stops the random arrival
                    // sounds.
                    moveToThis = karkupaikka;
                    singles = true;
                    harakka1.GetComponent<Animator>().SetTrigger("PUFF");
                    GameObject.Find("ENDER").GetComponent<ENDSCRIPTI>().endthis();
                    kuinkausein = 999;
                }


            }
            else
            {
                // With singles set or no pulleropullo, every arrival at the last target,
                // karkupaikka included, marks HandCollide as able to continue, and this repeats
                // each step while the object stays there.
                GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().canIContinue = true;
            }
        }
    }

    /// <summary>
    /// Splash effect: roiskeet rises in ten 0.01 steps (0.1 units over 0.32 s) and fades its sprite
    /// and first child's sprite to alpha 0.8, 0.6 and 0.4. It then sinks in nine 0.05 steps (0.45
    /// units) and is hidden, ending 0.35 units below where it started.
    /// </summary>
    private IEnumerator Krokoveteen()
    {
        roiskeet.SetActive(true);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);

        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);

        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.03f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y + 0.01f);
        yield return new WaitForSeconds(0.05f);

        roiskeet.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f);
        roiskeet.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f);
        yield return new WaitForSeconds(0.1f);

        roiskeet.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.6f);
        roiskeet.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.6f);
        yield return new WaitForSeconds(0.1f);

        roiskeet.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
        roiskeet.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
        yield return new WaitForSeconds(0.05f);

        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);

        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);
        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        yield return new WaitForSeconds(0.05f);

        roiskeet.transform.position = new Vector2(roiskeet.transform.position.x, roiskeet.transform.position.y - 0.05f);
        roiskeet.SetActive(false);
    }
    /// <summary>
    /// Starts the movement. Each call with GloveHelpOn set divides speed again for the matching
    /// boss scene: for example 5 becomes 5 / 1.5 ≈ 3.33 in OldBoss or YoungBoss and 5 / 1.55 ≈ 3.23
    /// in ChildBoss.
    /// </summary>
    public void startit()
    {
        moving = true;
        if(PointsScript.instance.GloveHelpOn == true && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "OldBoss")
        {
            speed = speed / 1.5f;
        }
        else if(PointsScript.instance.GloveHelpOn == true && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "ChildBoss")
        {
            speed = speed / 1.55f;
        }
        else if(PointsScript.instance.GloveHelpOn == true && GameObject.FindGameObjectWithTag("Player").GetComponent<HandCollide>().nameofscene == "YoungBoss")
        {
            speed = speed / 1.5f;
        }
        if (taustaliike != null)
        {
            taustaliike.enabled = true;
            taustaliike2.enabled = true;
        }
        harakka1.GetComponent<Animator>().SetTrigger("START");
        harakka1.GetComponent<AudioSource>().Play();
    }
    
}

/*
 * Handles collectible glows touched by the ObjectHand-tagged object. An ordinary glow hides
 * itself, adds a point and then watches the player's rotationstack for one second: if a rollback
 * rewinds to within ten entries of the moment of collection, the glow is restored and the point
 * removed, otherwise the glow is destroyed. The object named RacingGlow instead gives a power-up
 * and reappears after random delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CollectScript : MonoBehaviour {
    public GameObject raceGlowCan;
    public AudioSource regrowsound;
    public GameObject playeri;
    /// <summary>
    /// Blocks repeat collection of an ordinary glow until it is destroyed or restored.
    /// </summary>
    bool kerattyjo;
    public int collectedpoint;
    public bool collectedForNumbers;
    // Use this for initialization
    void Start () {
        if (gameObject.name == "RacingGlow")
        {
            StartCoroutine(AppearAtRandomTimes());
        }
       
    }
	
	void OnTriggerEnter2D (Collider2D other)
    {
        playeri = GameObject.FindGameObjectWithTag("Player");
        if (other.gameObject.tag == "ObjectHand" && !kerattyjo)
        {
            collectedForNumbers = true;
            gameObject.GetComponent<AudioSource>().Play();
            if (gameObject.name != "RacingGlow")
            {
                GetComponent<EdgeCollider2D>().enabled = false;
                GetComponent<SpriteRenderer>().enabled=false;
                GetComponentInChildren<GlowSpinner>().KillGlow();
                PointsScript.instance.addPoints();
                kerattyjo = true;
                // Records the rollback stack depth at collection so checkforabit can tell when a
                // rollback rewinds back to this moment.
                collectedpoint =playeri.GetComponent<RollBackPositions>().rotationstack.Count;
                StartCoroutine(checkforabit());
            }
            // RacingGlow does not set kerattyjo; its disabled collider stops repeat pickups until
            // AppearAtRandomTimes enables it again.
            if(gameObject.name == "RacingGlow" && !other.GetComponentInParent<RollBackPositions>().deathrollingback)
            {
                other.GetComponentInParent<HandCollide>().animaattori.SetTrigger("PushBall");
                other.GetComponentInParent<MovementScript>().PowerUp();
                GetComponent<SpriteRenderer>().enabled = false;
                raceGlowCan.SetActive(false);
                GetComponent<CircleCollider2D>().enabled = false;

            }
        }
    }

    IEnumerator checkforabit()
    {
        float timecounter = 0;
        while (timecounter < 1.0f)
        {
            yield return new WaitForSeconds(0.005f);
            timecounter += 0.005f;
            // Matches a stack depth above collectedpoint minus 10 and up to collectedpoint;
            // collected at 120, depths 111 to 120 count.
            if(playeri.GetComponent<RollBackPositions>().rotationstack.Count <= collectedpoint && playeri.GetComponent<RollBackPositions>().rotationstack.Count > collectedpoint -10)
            {
                if(playeri.GetComponent<RollBackPositions>().deathrollingback ||(playeri.GetComponent<HandCollide>().GrabThisObject != null && playeri.GetComponent<HandCollide>().GrabThisObject.GetComponent<OpenSomethingScript>()))
                {
                    // Only some rollback speeds qualify: HowFastRollBack strictly between 1 and
                    // 10, or exactly 14.
                    if(playeri.GetComponent<RollBackPositions>().HowFastRollBack < 10 && playeri.GetComponent<RollBackPositions>().HowFastRollBack > 1 
                        || playeri.GetComponent<RollBackPositions>().HowFastRollBack ==14)
                    {
                        // Zero marks a restore, since the loop otherwise ends only once the
                        // counter reaches at least 1.
                        timecounter = 0;
                        break;
                    }
                }
            }
        }
        if (timecounter >= 1f)
        {
            Destroy(gameObject);
        }
        else if (timecounter == 0)
        {
            print("takajeejee");
            GetComponent<EdgeCollider2D>().enabled = true;
            GetComponent<SpriteRenderer>().enabled = true;
            PointsScript.instance.removePoints();
            GetComponentInChildren<GlowSpinner>().RecreateGlow();
            regrowsound.Play();
            yield return new WaitForSeconds(0.2f);
            // Collection stays blocked for 0.2 seconds after the glow reappears.
            kerattyjo = false;
        }
    }

    IEnumerator AppearAtRandomTimes()
    {
        while (true)
        {
            // Random.Range with integer arguments gives waits of 2 to 9 whole seconds; a collected
            // racing glow is shown again after the next wait ends.
            yield return new WaitForSeconds(Random.Range(2, 10));
            if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
                raceGlowCan.SetActive(true);
                gameObject.GetComponent<CircleCollider2D>().enabled = true;
                kerattyjo = false;
            }
        }
    }
}

/*
 * When an object tagged "Player" or "ObjectHand" enters the trigger, this starts the blenderi and
 * puna animations, disables blenderi's collider and plays a sound. It also hides the hand's sprite
 * and thumb and attaches the veriroiske2 effect to the hand.
 */
using UnityEngine;

public class KäsiKatkeaa : MonoBehaviour {

    public GameObject puna;
    public GameObject veriroiske;
    public GameObject veriroiske2;
    public GameObject blenderi;


    void OnTriggerEnter2D(Collider2D handy)
    {
        if(handy.gameObject.tag=="Player" || handy.gameObject.tag == "ObjectHand")
        {
            
            blenderi.GetComponent<Animator>().SetTrigger("Blendaa");
            blenderi.GetComponent<BoxCollider2D>().enabled=false;
            GetComponent<AudioSource>().Play();
            veriroiske.SetActive(true);
            
            puna.GetComponent<Animator>().SetTrigger("blend");

            
            handy.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
            
            handy.gameObject.GetComponentInParent<RollBackPositions>().handcollide.thumb.SetActive(false);
            // Parenting veriroiske2 to the hand and snapping it to the hand's position makes the
            // effect follow the hand from then on.
            veriroiske2.transform.SetParent(handy.transform);
            veriroiske2.transform.position = handy.transform.position;

            veriroiske2.SetActive(true);
            

        }
    }
}

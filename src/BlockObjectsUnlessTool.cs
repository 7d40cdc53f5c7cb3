/*
 * Acts as a barrier that only tools and explosions clear: a TickingBomb entering it is frozen in
 * place, while a Tool or Explosion entry waits briefly, starts destruction on the four linked
 * DangerZone objects and then destroys the barrier.
 */
using System.Collections;
using UnityEngine;

public class BlockObjectsUnlessTool : MonoBehaviour
{
    public GameObject player;
    public GameObject one;
    public GameObject two;
    public GameObject three;
    public GameObject four;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        { }
        if (other.gameObject.tag == "CollusionObject")
        {
            print("Collusion object!!!");
        }
        if (other.gameObject.tag == "TickingBomb")
        {
            other.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
        }

        if (other.gameObject.tag == "Tool")
        {
            StartCoroutine(waitdestroy());
        }

        if (other.gameObject.tag == "Explosion")
        {
            StartCoroutine(waitdestroy());
        }
    }
    IEnumerator waitdestroy()
    {
        yield return new WaitForSeconds(0.01f);
        // All four links must still exist; if any was already destroyed nothing happens and the
        // barrier stays.
        if (one && two && three && four)
        {
            one.GetComponent<DangerZone>().StartDestruction();
            two.GetComponent<DangerZone>().StartDestruction();
            three.GetComponent<DangerZone>().StartDestruction();
            four.GetComponent<DangerZone>().StartDestruction();

            yield return new WaitForSeconds(0.2f);

            // With the earlier waits, the barrier disappears about 0.71 seconds after the entry:
            // 0.01 plus 0.2 plus this 0.5.
            Destroy(gameObject, 0.5f);
        }


    }
}

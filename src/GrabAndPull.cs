/*
 * GrabAndPull fixes a grabbed object to the arm and later lets it go. GrabMeTightGoodSir reparents
 * the object under this transform, remembers its old parent, freezes any Rigidbody2D, and sets the
 * grab sprite and Grab value 1. DropObject undoes each step and clears HandCollide's grab fields.
 */
using UnityEngine;

public class GrabAndPull : MonoBehaviour
{
    public Rigidbody2D rb;
    Transform vanhempi;

    public void GrabMeTightGoodSir(GameObject grabbed)
    {
        RollBackPositions rollback = GetComponentInParent<RollBackPositions>();
        vanhempi = grabbed.transform.parent;
        grabbed.transform.SetParent(transform);
        rb = grabbed.GetComponent<Rigidbody2D>();
        // An object without a Rigidbody2D leaves rb null, so DropObject does not move it back to
        // vanhempi.
        if (rb)
        {
            rb.velocity = Vector2.zero;
            rb.isKinematic = true;
        }
        rollback.rendererpoint.GetComponent<SpriteRenderer>().enabled = false;
        rollback.rendererpointGrab.GetComponent<SpriteRenderer>().enabled = true;
        rollback.handcollide.animaattori.SetInteger("Grab", 1);
    }

    public void DropObject()
    {
        RollBackPositions rollback = GetComponentInParent<RollBackPositions>();
        if (rb)
        {
            rb.transform.SetParent(vanhempi);
            rb.isKinematic = false;
            // rb is cleared so that a second DropObject does not reparent the object again.
            rb = null;
        }
        rollback.handcollide.GrabThisObject = null;
        rollback.handcollide.touchMe = false;
        rollback.rendererpoint.GetComponent<SpriteRenderer>().enabled = true;
        rollback.rendererpointGrab.GetComponent<SpriteRenderer>().enabled = false;
        rollback.handcollide.animaattori.SetInteger("Grab", 0);

        // A death rewind restarts the arm itself.
        if (!rollback.deathrollingback)
        {
            rollback.StartImmortalityWait();
        }
    }
}

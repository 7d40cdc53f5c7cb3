/*
 * Lets kiikkutuali fall under physics, after starting DropSound's cancelsoundsforasec coroutine on
 * this object.
 */
using UnityEngine;

public class Kiikkustuolissa : MonoBehaviour
{
    public GameObject kiikkutuali;
    public void starttaile()
    {
        StartCoroutine(GetComponent<DropSound>().cancelsoundsforasec());
        kiikkutuali.GetComponent<Rigidbody2D>().isKinematic = false;
    }

}

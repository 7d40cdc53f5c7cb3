/*
 * Marks the wedge object as in place while it stays in this trigger, and clears the mark when it
 * leaves, by setting paikoillaan on its Kiilaskripti.
 */
using UnityEngine;

public class BlokkaaLuukku : MonoBehaviour {
    //Käyttää kiilaskriptin yhtä arvoa, kun kiila on varmistimen päällä;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.name == "Kiila"){
            collision.gameObject.GetComponent<Kiilaskripti>().paikoillaan = true;
        }
    }

    //Arvo muuttuu takaisin default (= pois päältä):
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name == "Kiila")
        {
            collision.gameObject.GetComponent<Kiilaskripti>().paikoillaan = false;
        }
    }
}

using UnityEngine;

public class DraggableObjects : MonoBehaviour
{
    // Public: HandCollide also calls it with its own collider for the bottle caught in a boss level.
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            HandCollide handcollide = other.GetComponent<HandCollide>();
            if (!handcollide.rollbackpositions.rollingback && !handcollide.rollbackpositions.deathrollingback)
            {
                // A level is won once: StartVictoryRollBack stops the arm.
                if (gameObject.tag == "Pullo" && handcollide.rollbackpositions.movement.movementon)
                {
                    handcollide.StartVictoryRollBack();
                }
                else if (gameObject.tag == "CollusionObject" || gameObject.tag == "Tool" || gameObject.tag == "CollusionFruit")
                {
                    handcollide.touchMe = true;
                    handcollide.GrabThisObject = gameObject;
                }
            }
        }
    }

    // The hand passed by without grabbing.
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            HandCollide handcollide = other.GetComponent<HandCollide>();
            if (handcollide.GrabThisObject == gameObject && !handcollide.rollbackpositions.rollingback && !handcollide.rollbackpositions.deathrollingback)
            {
                handcollide.touchMe = false;
                handcollide.GrabThisObject = null;
            }
        }
    }
}

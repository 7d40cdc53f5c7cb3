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
                if (gameObject.tag == "Pullo")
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
}

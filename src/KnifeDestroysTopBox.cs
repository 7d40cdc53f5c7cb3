/*
 * When an object named Knife enters this trigger, the assigned topBox's DangerZone starts its
 * destruction.
 */
using UnityEngine;

public class KnifeDestroysTopBox : MonoBehaviour
{

    public GameObject topBox;
    private void OnTriggerEnter2D(Collider2D knife)
    {
        if (knife.gameObject.name == "Knife")
        {
            print("Knife");

            topBox.GetComponent<DangerZone>().StartDestruction();
        }

    }

}

/*
 * Locks HatchSmall in place when it hits this object while paikoillaan is set; otherwise raises
 * this body's mass and gravity to 8 whenever its mass is exactly 1.
 */
using UnityEngine;

public class Kiilaskripti : MonoBehaviour
{
    public bool paikoillaan;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        print(collision.gameObject.name);
        if (collision.gameObject.name == "HatchSmall")
        {
            if (paikoillaan == true)
            {
                // Zeroing velocity before making the body kinematic stops the hatch where it
                // touched.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                collision.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                collision.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
        }
    }

    private void Update()
    {

        if (paikoillaan == false && this.gameObject.GetComponent<Rigidbody2D>().mass == 1)
        {
            this.gameObject.GetComponent<Rigidbody2D>().mass = 8;
            this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 8;
            print("TAKAS!");
        }

    }

}

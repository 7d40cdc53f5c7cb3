/*
 * On the first collision with an object tagged NotYetPullo or Pullo, slows this body, raises its
 * drag and pushes the other body left; collisionpump then blocks every later repeat.
 */
using UnityEngine;

public class KnockPulloSlowDownThis : MonoBehaviour {
	bool collisionpump;

	void Start () {
		
	}

	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D collision) {
        if(collisionpump == false) {
            if(collision.gameObject.tag == "NotYetPullo" || collision.gameObject.tag == "Pullo") {
                // Dividing by 5 turns a velocity of (10, 0) into (2, 0).
                GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity/5f;
                GetComponent<Rigidbody2D>().angularDrag = 0.9f;
                GetComponent<Rigidbody2D>().drag = 0.9f;
                collision.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 45);
                collisionpump = true;
            }
        }
    }
}

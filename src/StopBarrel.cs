/*
 * While on is true, a collision with Barrel freezes that body's x position and clears on for good.
 * A collision with Karry either sets this body's mass and gravityScale to 1, when its Kiilaskripti
 * reports paikoillaan, or zeroes Karry's velocity and freezes it fully; neither Karry case changes
 * on.
 */
using UnityEngine;

public class StopBarrel : MonoBehaviour {

	bool on = true;

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.name == "Barrel" && on) {
			collision.gameObject.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
			on = false;
			print ("Stopped barreli!");
		}
		if (collision.gameObject.name == "Karry" && on) {
			if ((gameObject.GetComponent<Kiilaskripti> ()) && (gameObject.GetComponent<Kiilaskripti> ().paikoillaan)) {
				print ("Ny ei tehäkään mitää");
				gameObject.GetComponent<Rigidbody2D> ().mass = 1;
				gameObject.GetComponent<Rigidbody2D> ().gravityScale = 1;
			} else {
				collision.gameObject.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezeAll;
				collision.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
				collision.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			}
		}	
	}
}

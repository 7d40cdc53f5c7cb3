/*
 * Once OUJEAAA has been called, every touching body with a Rigidbody2D is pushed right with force
 * 35 on each collision-stay step.
 */
using UnityEngine;

public class Slippery : MonoBehaviour {

	bool OUJEA;

	void Start () {
		if (OUJEA) {
			OUJEA = false;
		}
	}

	public void OUJEAAA(){
		OUJEA = true;
	}

	void OnCollisionStay2D(Collision2D collision){
		if (OUJEA) {
			print ("JATKUU!");

			if (collision.gameObject.GetComponent<Rigidbody2D> ()) {
				collision.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 35); 
			}
		}
	}

}

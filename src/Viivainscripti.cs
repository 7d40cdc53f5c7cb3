/*
 * Any collision with an object not tagged Scenery disables this HingeJoint2D, and any Outline,
 * after a delay of 0.55 seconds for Ballero and 0.5 seconds otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Viivainscripti : MonoBehaviour {

	bool playOnce = true;

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag != "Scenery") {
			StartCoroutine (destrojoint (coll));
		}
	}
		
	IEnumerator destrojoint(Collision2D coll){
		
		if (coll.gameObject.tag == "Ballero") {
			// playOnce limits this to the first Ballero hit: it calls LaskeUudet if this object is
			// nextKerattava, otherwise Lopeta on an OrderNumberSkripti if one is attached.
			if (playOnce) {
				if (PointsScript.instance.nextKerattava == gameObject) {
					PointsScript.instance.LaskeUudet ();
				} else if (gameObject.GetComponent<OrderNumberSkripti> ()) {
					gameObject.GetComponent<OrderNumberSkripti> ().Lopeta ();
				}
				playOnce = false;
			}

			yield return new WaitForSeconds (0.55f);
		} else {
			yield return new WaitForSeconds (0.5f);
		}
		GetComponent<HingeJoint2D> ().enabled = false;
		if (GetComponent<Outline> ()) {
			GetComponent<Outline> ().enabled = false;
		}
	}


}

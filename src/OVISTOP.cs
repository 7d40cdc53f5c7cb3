/*
 * While an object named Kiila stays in this trigger, sets fridge1hatch2null3 on ovilukko's
 * OpenSomethingScript to 55, and resets it to 4 when Kiila leaves; both do nothing without
 * ovilukko.
 */
using UnityEngine;

public class OVISTOP : MonoBehaviour {
	public GameObject ovilukko;

	void OnTriggerStay2D(Collider2D collision){
		if(collision.gameObject.name == "Kiila" && ovilukko && ovilukko.GetComponent<OpenSomethingScript>().fridge1hatch2null3 != 55){
			ovilukko.GetComponent<OpenSomethingScript>().fridge1hatch2null3 = 55;
		}
	}

	void OnTriggerExit2D(Collider2D collision){
		if (collision.gameObject.name == "Kiila" && ovilukko) {
			ovilukko.GetComponent<OpenSomethingScript> ().fridge1hatch2null3 = 4;
		}
	}
}

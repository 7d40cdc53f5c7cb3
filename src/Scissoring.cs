/*
 * Plays saksimake's AudioSource when an object tagged DangerZone either collides with this object
 * or enters its trigger.
 */
using UnityEngine;

public class Scissoring : MonoBehaviour {

	public GameObject saksimake;

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "DangerZone") {
			
			print ("SCISSORS");
			saksimake.GetComponent<AudioSource> ().Play ();
		}
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.gameObject.tag == "DangerZone") {
			
			print ("SCISSORS");
			saksimake.GetComponent<AudioSource> ().Play ();
		}
	}
}

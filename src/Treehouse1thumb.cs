/*
 * Plays this object's AudioSource when a body named rope_and_box_only_box hits it.
 */
using UnityEngine;

public class Treehouse1thumb : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D laatikko){
		if (laatikko.gameObject.name == "rope_and_box_only_box") {
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
}

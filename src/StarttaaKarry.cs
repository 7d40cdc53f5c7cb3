/*
 * aloitappa first sets eitoimi on the paired toinen, so a later call on that instance in Holidays3
 * will not launch its karry. In Holidays3 it plays karry's sound and pushes it right with 1000
 * unless eitoimi is set. In other scenes it ignores eitoimi, frees luukku and karry from kinematic
 * mode and constraints, and pushes karry left with 1500.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarttaaKarry : MonoBehaviour {

	public GameObject karry;
	public GameObject toinen;
	public bool eitoimi;

	public void aloitappa(){
		if (toinen != null) {
			toinen.GetComponent<StarttaaKarry> ().eitoimi = true;
		}
		if (SceneManager.GetActiveScene ().name == "Holidays3") {
			if (eitoimi == false) {
				karry.gameObject.GetComponent<AudioSource> ().Play ();
				karry.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 1000);
			}
		} else {
			GameObject.Find ("luukku").GetComponent<Rigidbody2D> ().isKinematic = false;
			karry.gameObject.GetComponent<AudioSource> ().Play ();
			karry.GetComponent<Rigidbody2D> ().isKinematic = false;
			karry.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			karry.GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 1500);
		}
	}
}

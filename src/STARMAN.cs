/*
 * At Start, pushes this body along its local up with force 15, lowers its sprite alpha by 0.015
 * each frame and destroys it at zero, about 67 frames from full opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class STARMAN : MonoBehaviour {

	void Start(){
		StartCoroutine (jeejee ());
		gameObject.GetComponent<Rigidbody2D> ().AddForce (transform.up*15);
	}

	IEnumerator jeejee(){
		while (gameObject.GetComponent<SpriteRenderer> ().color.a > 0) {
			yield return new WaitForEndOfFrame ();
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, gameObject.GetComponent<SpriteRenderer> ().color.a - 0.015f);
		}
		Destroy (gameObject);
	}
}

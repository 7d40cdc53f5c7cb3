/*
 * Reacts when an object named pullo2 enters this trigger, choosing what to do by this object's own
 * name. Under most names it fires BITE on krokotiilikrokotiili's Animator and plays a local
 * AudioSource if present. Under Ves or VesPois it plays the AudioSource and, if
 * krokotiilikrokotiili is set, runs VETTA to show, raise, fade, lower and then reset and hide that
 * object. Under STOPPI nothing happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Purase : MonoBehaviour {

	/// <summary>
	/// The Animator target in the default case and the object animated by VETTA; the default case
	/// needs it assigned.
	/// </summary>
	public GameObject krokotiilikrokotiili;

	void OnTriggerEnter2D(Collider2D coll){
		// The name checks exclude Ves, VesPois and STOPPI, so for those names only the block below
		// can act.
		if (coll.gameObject.name == "pullo2" && gameObject.name != "Ves" && gameObject.name != "VesPois" && gameObject.name != "STOPPI") {
			krokotiilikrokotiili.GetComponent<Animator> ().SetTrigger ("BITE");
			if (gameObject.GetComponent<AudioSource> ()) {
				gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
		// There is no else, but the name tests are disjoint, so at most one of the two reactions
		// runs per entry.
		if(coll.gameObject.name == "pullo2"){
			if (gameObject.name == "Ves" || gameObject.name == "VesPois") {
				// Unlike the first block this has no null check, so Ves and VesPois objects need
				// an AudioSource.
				gameObject.GetComponent<AudioSource> ().Play ();
				if (krokotiilikrokotiili != null) {
					StartCoroutine (VETTA ());
				}
			}
		}

	}


	/// <summary>
	/// Plays a rise, fade and sink on krokotiilikrokotiili, lasting about 1.1 seconds of waits,
	/// then restores its position and full opacity and leaves it inactive.
	/// </summary>
	IEnumerator VETTA (){
		// The start position is saved so the exact place, including z, can be restored at the end.
		Vector3 alku = krokotiilikrokotiili.transform.position;
		krokotiilikrokotiili.SetActive (true);
		// Four raises of 0.05 lift it 0.2 units; assigning a Vector2 sets z to 0 until alku is
		// restored.
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y + 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y + 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y + 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y + 0.05f);
		yield return new WaitForSeconds (0.1f);
		// Alpha drops to 0.8, 0.6 and 0.4 at 0.1-second intervals on both the object and its first
		// child, which must have a SpriteRenderer.
		krokotiilikrokotiili.GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.8f);
		krokotiilikrokotiili.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.8f);
		yield return new WaitForSeconds (0.1f);
		krokotiilikrokotiili.GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.6f);
		krokotiilikrokotiili.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.6f);
		yield return new WaitForSeconds (0.1f);
		krokotiilikrokotiili.GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.4f);
		krokotiilikrokotiili.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,0.4f);
		yield return new WaitForSeconds (0.05f);
		// Thirteen lowerings of 0.05 move it 0.65 down, ending 0.45 below the start before the
		// reset.
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		yield return new WaitForSeconds (0.05f);
		krokotiilikrokotiili.transform.position = new Vector2(krokotiilikrokotiili.transform.position.x, krokotiilikrokotiili.transform.position.y - 0.05f);
		// Restoring alku, alpha 1 and the inactive state returns it to its starting state, except
		// that it ends inactive.
		krokotiilikrokotiili.transform.position = alku;
		krokotiilikrokotiili.GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);
		krokotiilikrokotiili.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);
		krokotiilikrokotiili.SetActive (false);
	}


}

/*
 * When a Ballero enters, destroys it, adds points, calls SUPERGLOW and activates the first
 * inactive of taustawheel1 and taustawheel2, setting onnimannijamatikka. Activating the second
 * also destroys this object after 0.3 seconds.
 */
using UnityEngine;

public class RengasIlmestys : MonoBehaviour {

	public GameObject taustawheel1;
	public GameObject taustawheel2;

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Ballero") {
			Destroy (coll.gameObject);
			PointsScript.instance.addPoints ();
			this.gameObject.GetComponent<GlowSpinner> ().SUPERGLOW ();

			if (!taustawheel1.activeSelf) {
				taustawheel1.SetActive (true);
				onnimannijamatikka = true;
			} else if (!taustawheel2.activeSelf) {
				taustawheel2.SetActive (true);
				onnimannijamatikka = true;
				Destroy (gameObject, 0.3f);
			}
		}
	}

	public bool onnimannijamatikka;
}

/*
 * When the assigned rope's DangerZone reports destroyingItself, this body switches from kinematic
 * to dynamic once, guarded by stopchecking; any object named Skewer that hits it gets KillGlow
 * called on its child GlowSpinner.
 */
using UnityEngine;

public class Lintukoto : MonoBehaviour {

	public GameObject rope;
	bool stopchecking = true;

	void Start(){
		
	}

	void Update () {
		if (rope) {
			if (rope.GetComponent<DangerZone> ().destroyingItself && stopchecking) {
				stopchecking = false;
				gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.name == "Skewer") {
			collision.gameObject.GetComponentInChildren<GlowSpinner> ().KillGlow ();
		}
	}

}

/*
 * When a CollusionObject enters, disables this EdgeCollider2D to stop further triggers, then
 * starts SmoothieWaitAndDie.
 */
using UnityEngine;

public class UudestaanUudestaan : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag == "CollusionObject") {
			gameObject.GetComponent<EdgeCollider2D> ().enabled = false;
			StartCoroutine (PointsScript.instance.SmoothieWaitAndDie ());
		}
	}
}

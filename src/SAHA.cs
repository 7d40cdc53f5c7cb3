/*
 * Every body that collides with this object gets an upward impulse. A Ballero body also gets
 * SetRikki, is retagged Pushable, plays two sounds on aanet, disables goal and player colliders
 * and starts PointsScript's SmoothieWaitAndDie. A Player or ObjectHand entering the trigger
 * instead sets hitpoints to 1 and starts HandCollide's rollback. Both paths run ianet, which sets
 * the local volume to 0.6 for two seconds and then to 0.3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SAHA : MonoBehaviour {

	public GameObject aanet;

	void OnCollisionEnter2D(Collision2D colibri){	
		// This runs before the tag check for every collision and needs a Rigidbody2D on the other
		// object.
		colibri.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 13f, ForceMode2D.Impulse);
		print ("ÄKLOOOP");
		if (colibri.gameObject.tag == "Ballero") {
			colibri.gameObject.GetComponent<BalleroScript> ().SetRikki ();
			// Once retagged, the same object skips this block on later hits.
			colibri.gameObject.tag = "Pushable";
			aanet.GetComponents<AudioSource> () [0].Play ();
			aanet.GetComponents<AudioSource> () [1].Play ();
			GameObject.Find ("wheel_goal").GetComponents<BoxCollider2D> () [0].enabled = false;
			GameObject.Find ("wheel_goal").GetComponents<BoxCollider2D> () [1].enabled = false;
			// Needs at least two PolygonCollider2D components on the Player and two BoxCollider2D
			// on wheel_goal.
			GameObject.FindGameObjectWithTag ("Player").GetComponents<PolygonCollider2D> () [0].enabled = false;
			GameObject.FindGameObjectWithTag ("Player").GetComponents<PolygonCollider2D> () [1].enabled = false;
			GameObject.FindGameObjectWithTag ("ObjectHand").GetComponent<PolygonCollider2D>().enabled = false;
			StartCoroutine (PointsScript.instance.SmoothieWaitAndDie());
			StartCoroutine (ianet ());
		}
	}

	void OnTriggerEnter2D(Collider2D coll){	
		if (coll.gameObject.tag == "ObjectHand" || coll.gameObject.tag == "Player") {
			StartCoroutine (ianet ());
			GameObject.FindGameObjectWithTag ("Player").GetComponent<PolygonCollider2D> ().enabled = false;
			PointsScript.instance.hitpoints = 1;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().StartLoseRollBack (false);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().SykkiTrue ();
		}

	}

	IEnumerator ianet(){
		gameObject.GetComponent<AudioSource>().volume = 0.6f;
		yield return new WaitForSeconds (2f);
		gameObject.GetComponent<AudioSource>().volume = 0.3f;
	}
}

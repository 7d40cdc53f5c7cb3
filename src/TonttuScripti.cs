/*
 * HardToBeTonttu calls KillGlow on a child GlowSpinner, waits 0.15 seconds, applies a rightward
 * impulse of 50, and after two end-of-frame waits sets SplatOnFall's NumberOfDrops to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TonttuScripti : MonoBehaviour {

	public void HardToBeTonttu(){
		StartCoroutine (tonttuilu ());
	}

	IEnumerator tonttuilu(){
		gameObject.GetComponentInChildren<GlowSpinner> ().KillGlow ();
		yield return new WaitForSeconds (0.15f);
		gameObject.GetComponent<Rigidbody2D> ().AddForce ((Vector3.right * 50), ForceMode2D.Impulse);
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		gameObject.GetComponent<SplatOnFall> ().NumberOfDrops = 1;
	}

}

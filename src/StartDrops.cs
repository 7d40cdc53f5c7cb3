/*
 * After StartDelay whole seconds, enables the Animator aa and the ProjectileSpawner bee; if either
 * is unassigned, the coroutine ends and neither is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartDrops : MonoBehaviour {
	public int StartDelay;
	public Animator aa;
	public ProjectileSpawner bee;

	// Use this for initialization
	void Start () {
		StartCoroutine (starttaa ());
	}

	IEnumerator starttaa(){
		if (aa != null && bee != null) {
			yield return new WaitForSeconds (StartDelay);

			aa.enabled = true;
			bee.enabled = true;

		} else {
			yield return new WaitForSeconds (0f);
		}
	}
}

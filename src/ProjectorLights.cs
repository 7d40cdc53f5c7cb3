/*
 * From Start, alternates light1 and light2 forever, swapping them every 0.04 to 0.06 seconds, so
 * exactly one is active between swaps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProjectorLights : MonoBehaviour {
	public GameObject light1;
	public GameObject light2;

	// Use this for initialization
	void Start () {
		StartCoroutine (flickEm ());
	}

	IEnumerator flickEm () {
		while (true) {
			light1.SetActive (false);
			light2.SetActive (true);
			yield return new WaitForSeconds(Random.Range(0.04f, 0.06f));
			light2.SetActive (false);
			light1.SetActive (true);
			yield return new WaitForSeconds(Random.Range(0.04f, 0.06f));
		}
	}
}

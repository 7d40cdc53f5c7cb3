/*
 * At Start, pushes the first object found with tag Pushable onto a private stack, or null if none
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SiivoaPopparit : MonoBehaviour {

	private Stack<GameObject> popparit = new Stack<GameObject>();

	void Start(){
		popparit.Push (GameObject.FindGameObjectWithTag ("Pushable"));
	}
}

/*
 * When the player's collider enters this trigger, the linked trap object is switched on and the
 * trigger object deactivates itself, so it fires only once.
 */
using UnityEngine;
using JetBrains.Annotations;
using InControl;


public class TrapActivate : MonoBehaviour {
	public Transform trap;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	//Kun pelaaja koskee triggeriin, ansa aktivoituu ja trigger poistuu käytöstä
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			trap.gameObject.SetActive (true);
		this.gameObject.SetActive (false);
		}
	}  
}

/*
 * Ends the run on any collision or trigger contact: it enables the object's animator, sets the
 * shared hit points to 1, starts the player's lose rollback and plays the first crash and fifth
 * pain sounds. Removing its own component afterwards makes this happen only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jalkaa : MonoBehaviour 
{
	void OnCollisionEnter2D(Collision2D collision){
		gameObject.GetComponent<Animator> ().enabled = true;
		PointsScript.instance.hitpoints = 1;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().StartLoseRollBack (true);
		GameObject.Find ("Sounds").GetComponent<HandSounds>().crash[0].GetComponent<AudioSource>().Play();
		GameObject.Find("Sounds").GetComponent<HandSounds>().pain[4].GetComponent<AudioSource>().Play();
		Destroy (gameObject.GetComponent<Jalkaa> ());
	}
	void OnTriggerEnter2D(Collider2D collision){
		gameObject.GetComponent<Animator> ().enabled = true;
		PointsScript.instance.hitpoints = 1;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().StartLoseRollBack (true);
		GameObject.Find ("Sounds").GetComponent<HandSounds>().crash[0].GetComponent<AudioSource>().Play();
		GameObject.Find("Sounds").GetComponent<HandSounds>().pain[4].GetComponent<AudioSource>().Play();
		Destroy (gameObject.GetComponent<Jalkaa> ());
	}
}

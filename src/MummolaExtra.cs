/*
 * The public TuhoaVanha hides vanha, hylly1 and hylly2 and disables their colliders, activates
 * uusi, hylly1kaks and hylly2kaks, and sets splat on a SplatOnFall found by name.
 */
using UnityEngine;

public class MummolaExtra : MonoBehaviour {
	public GameObject vanha;
	public GameObject uusi;
	public GameObject hylly1;
	public GameObject hylly2;
	public GameObject hylly1kaks;
	public GameObject hylly2kaks;


	public void TuhoaVanha(){
		vanha.GetComponent<SpriteRenderer> ().enabled = false;
		vanha.GetComponent<PolygonCollider2D> ().enabled = false;
		uusi.SetActive (true);
		hylly1.GetComponent<SpriteRenderer> ().enabled = false;
		hylly2.GetComponent<SpriteRenderer> ().enabled = false;
		hylly1.GetComponent<BoxCollider2D> ().enabled = false;
		hylly2.GetComponent<BoxCollider2D> ().enabled = false;
		hylly1kaks.SetActive (true);
		hylly2kaks.SetActive (true);
		// GameObject.Find only matches active objects by name, so this line throws if no active
		// object is named tomat (1).
		GameObject.Find ("tomat (1)").GetComponent<SplatOnFall> ().splat = true;
	}
}

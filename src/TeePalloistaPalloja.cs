/*
 * tee retags the active object named Rengas as Ballero.
 */
using UnityEngine;

public class TeePalloistaPalloja : MonoBehaviour {

	public void tee(){
		GameObject.Find ("Rengas").tag = "Ballero";
	}

}

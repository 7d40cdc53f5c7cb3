/*
 * Calls Achieve with Pizzasweeper once, on the first frame when no active object named
 * pizzaBreakableD is found.
 */
using UnityEngine;

public class TsekkaaPommitJaSakset : MonoBehaviour {

	bool eioo;

	void Update(){
		if (!GameObject.Find ("pizzaBreakableD") && !eioo) {
			GameObject.Find ("SteamManager").GetComponent<SteamManager> ().Achieve ("Pizzasweeper");
			eioo = true;
		}
	}
}

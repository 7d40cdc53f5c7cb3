/*
 * Starts SmoothieWaitAndDie when a KillsEverything object enters, unless points are 1, the
 * player's deathrollingback is set or HowFastRollBack is 12.
 */
using UnityEngine;

public class Treehouse2 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D kolo){
		if (kolo.gameObject.tag == "KillsEverything" && PointsScript.instance.tellPoints() != 1 && 
			!GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().deathrollingback && 
			GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().HowFastRollBack != 12)
		{
			print ("whattefuk");
			StartCoroutine (PointsScript.instance.SmoothieWaitAndDie());
		}
	}
}

/*
 * Gives the same response to collisions and trigger overlaps: qualifying hits fire the animator
 * trigger UFF. In scene Cinema2 each hit also calls Achieve with Wakemeup on the SteamManager
 * object, and plays the AudioSource the first time.
 */
using UnityEngine;

public class ÄijäScript : MonoBehaviour
{
	/// <summary>
	/// This is 0 until the first Cinema2 hit and 1 after it, so the sound plays only once per
	/// instance.
	/// </summary>
	private int laskuri;
	void OnCollisionEnter2D(Collision2D jaa)
	{	
		// && binds before ||, so a CollusionObject tag counts only in Cinema2, while ObjectHand
		// and Tool count in any scene.
		if (jaa.gameObject.tag == "ObjectHand"||jaa.gameObject.tag=="Tool"|| GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().nameofscene == "Cinema2" && jaa.gameObject.tag=="CollusionObject")
		{
			gameObject.GetComponent<Animator>().SetTrigger("UFF");
			if(GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().nameofscene == "Cinema2")
      {
        if(laskuri == 0)
        {
			gameObject.GetComponent<AudioSource>().Play();
        }
			laskuri = 1;
				GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Wakemeup");
      }
		}
	}
	void OnTriggerEnter2D(Collider2D jaa)
	{	
		if (jaa.gameObject.tag == "ObjectHand"||jaa.gameObject.tag=="Tool"|| GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().nameofscene == "Cinema2"&& jaa.gameObject.tag=="CollusionObject")
		{			
			gameObject.GetComponent<Animator>().SetTrigger("UFF");
			if(GameObject.FindGameObjectWithTag ("Player").GetComponent<HandCollide> ().nameofscene == "Cinema2")
			{
				if(laskuri == 0)
				{
					gameObject.GetComponent<AudioSource>().Play();
				}
				laskuri = 1;
				GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Wakemeup");
			}
		}
	}
}

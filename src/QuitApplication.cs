/*
 * Quits the application 0.2 seconds after Quit is called, with the delay run in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class QuitApplication : MonoBehaviour 
{


	public void Quit()
	{
		StartCoroutine (Sammutus());
	}
	IEnumerator Sammutus(){
		yield return new WaitForSeconds (0.2f);
		Application.Quit();
	}
}

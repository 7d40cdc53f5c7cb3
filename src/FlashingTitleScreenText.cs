/*
 * Runs a title or quit screen. If titteli is set, it blinks every 0.7 seconds and any key loads
 * TutorialScreen2. If it is not set, the attached audio plays. When no key counts for that first
 * check, gamepad Action1, Joystick1Button0 or Space quit through QuitApplication, and so does a
 * click on this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class FlashingTitleScreenText : MonoBehaviour
{
	public GameObject titteli;
	
	void Start() 
	{
		Cursor.visible = true;
		if (titteli != null) 
		{
			StartCoroutine (BlinkText ());
		}
		else
			GetComponent<AudioSource> ().Play ();
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.anyKey && titteli != null)
		{
			SceneManager.LoadScene("TutorialScreen2");
		}
		else if (Input.GetKeyDown (KeyCode.Joystick1Button0) || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action1).IsPressed || Input.GetKeyDown (KeyCode.Space)) 
		{
			// Quit
			GetComponent<QuitApplication>().Quit();
		}
	}
	void OnMouseDown()
	{
		GetComponent<QuitApplication> ().Quit ();
	}

	public IEnumerator BlinkText(){
		while (true)
		{
			titteli.SetActive(false);
			yield return new WaitForSeconds(0.7f);
			titteli.SetActive(true);
			yield return new WaitForSeconds(0.7f);

		}
	}	
}

/*
 * Runs the options and help pages. On start it sets cursor visibility from the key-binding
 * manager, loads the music slider from the mixer, and makes sure the GrabToggle preference exists
 * so the kekkuulio image can mirror it. Every page change follows one pattern: play a random page
 * sound, fire the camera animator's PageChange trigger, wait 0.56 seconds, then load the target
 * scene. Each resolution button applies a size and saves a matching "resolution" string. The help
 * image opens once and is closed by a coroutine that polls for any key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using InControl;

public class OptionsManager : MonoBehaviour
{

	//optiot alkaa
	public bool ohjeet = false;
	public GameObject ohjekuva;
	public Slider slide;
	public GameObject UIUI;
	public GameObject[] pageSounds;
	public GameObject GrabToggleButton;
	public Image kekkuulio;
	//optiot end


	private void Start()
	{
		// Cursor visibility changes only when a KeybindingManager object exists: MouseOn of 1
		// shows the cursor and any other value hides it.
		if(GameObject.Find("KeybindingManager")){
			if(GameObject.Find("KeybindingManager").GetComponent<KeyBindingManager>().MouseOn != 1){
				Cursor.visible = false;
			}
			else {
				Cursor.visible = true;
			}
		}

		if (UIUI != null) {
			// The slider is read from the mixer only when UIUI is assigned, and slide must then be
			// assigned as well.
			slide.value = UIUI.GetComponent<SetAudioLevels> ().GetMusicLevel ();
		}
		// Defaulting to 0 and saving means the checks below and GrabToggleMode find 0 or 1 on a
		// first run.
		if (!PlayerPrefs.HasKey ("GrabToggle")) {
			PlayerPrefs.SetInt ("GrabToggle", 0);
			PlayerPrefs.Save ();
		}


		// kekkuulio shows when GrabToggle is 0 and hides when it is 1; any other stored value
		// leaves it unchanged.
		if (PlayerPrefs.GetInt ("GrabToggle") == 0) {
			print ("GrabToggle ei päällä");
			kekkuulio.gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("GrabToggle") == 1) {
			print ("GrabToggle päällä");
			kekkuulio.gameObject.SetActive (false);
		}
     // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1,
     // and an empty array throws.
     pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
	}

	private void Update()
	{
		// Action2 and Escape fire only on the frame they go down.
		if(InputManager.ActiveDevice.GetControl(InputControlType.Action2).WasPressed || Input.GetKeyDown(KeyCode.Escape))
		{
			// On MainMenu the back input does nothing.
			if(SceneManager.GetActiveScene().name != "MainMenu")
			{
				BackToMenu();
			}
		}
	}
	public void BackToMenu(){
		StartCoroutine (BackToMenuJuu());
	}
	IEnumerator BackToMenuJuu(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		// The wait lets the PageChange animation play before the scene is replaced.
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("MainMenu");
	}



	public void SetFullscreen(){
		Resolution[] resolute = Screen.resolutions;
		// After reversing, the entry applied below is the one that came last in
		// Screen.resolutions.
		System.Array.Reverse(resolute);

		// At least one resolution must be listed, or indexing 0 throws.
		Screen.SetResolution(resolute[0].width, resolute[0].height, true);
		// Fullscreen stores "full", while the windowed setters store the height, such as "768" for
		// 1366x768.
		PlayerPrefs.SetString("resolution", "full");
		PlayerPrefs.Save ();
	}
	public void Set1080(){
		Screen.SetResolution(1920, 1080, false);
		PlayerPrefs.SetString("resolution", "1080");
		PlayerPrefs.Save ();
	}
	public void Set1050(){
		Screen.SetResolution(1366, 768, false);
		PlayerPrefs.SetString("resolution", "768");
		PlayerPrefs.Save ();
	}
	public void Set800(){
		Screen.SetResolution(1280, 720, false);
		PlayerPrefs.SetString("resolution", "720");
		PlayerPrefs.Save ();
	}
	public void Set600(){
		Screen.SetResolution(852, 480, false);
		PlayerPrefs.SetString("resolution", "480");
		PlayerPrefs.Save ();
	}
		
	public void Ohjeetkuva(){
		// The flag stops repeated clicks from starting a second getBack while the image is shown.
		if (ohjeet == false) {
			ohjekuva.SetActive (true);
			ohjeet = true;
			StartCoroutine(getBack ());
		}
	}
	IEnumerator getBack(){
		// The one-second delay keeps the input that opened the image from closing it at once.
		yield return new WaitForSeconds (1f);
		while(ohjeet){
			if (Input.anyKeyDown) {
				ohjekuva.SetActive (false);
				// ohjeet stays true for 0.1 seconds after hiding, so Ohjeetkuva can't reopen the
				// image during that time.
				yield return new WaitForSeconds (0.1f);
				ohjeet = false;
			}
			// A zero wait resumes next frame, so anyKeyDown is polled once per frame.
			yield return new WaitForSeconds (0);
		}

	}

	public void GoToCredits(){
		StartCoroutine (GoToCreditsJuu());
	}
	IEnumerator GoToCreditsJuu(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("EACredits");
	}

	public void GoBackOptions(){
		StartCoroutine (GoToOptionsJeah());
	}
	IEnumerator GoToOptionsJeah(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("Options");
	}
	public void GoController(){
		StartCoroutine (GoToController());
	}
	IEnumerator GoToController(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("EAController");
	}
	public void GoToKeybindings(){
		StartCoroutine (GoToKeys());
	}
	IEnumerator GoToKeys(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("KeybindingsScene");
	}
	public void GoToHowToPlay(){
		StartCoroutine (GoToHowToPlayJuu());
	}
	IEnumerator GoToHowToPlayJuu(){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
		SceneManager.LoadScene ("EAHowToPlay");
	}
	/// <summary>
	/// This flips GrabToggle and the image together but, unlike the resolution setters, doesn't
	/// call PlayerPrefs.Save.
	/// </summary>
	public void GrabToggleMode(){

		if (PlayerPrefs.GetInt ("GrabToggle") == 0) {
			kekkuulio.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("GrabToggle", 1);
		} else if (PlayerPrefs.GetInt ("GrabToggle") == 1) {
			kekkuulio.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("GrabToggle", 0);
		}
	}
}

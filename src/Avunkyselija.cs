/*
 * Shows the boss-fight help offer with three buttons: strategy help, glove help or none. Start
 * makes sure both help preferences exist, fills missing buttons from the first three children,
 * moves the shared event system under the Canvas and selects the object tagged Buttoni. Choices
 * are ignored for 0.85 seconds while the audio is muted; after that each choice writes the
 * preferences, sets PointsScript flags and raises jatka.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Avunkyselija : MonoBehaviour 
{
	public Button b1;
	public Button b2;
	public Button b3;
	public bool jatka = false;

	bool saaAmpua = false;

	void Start(){
		if(!PlayerPrefs.HasKey("StrategiaApu")){
		PlayerPrefs.SetInt("StrategiaApu",0);
		PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey("GloveApu")){
		PlayerPrefs.SetInt("GloveApu",0);
		PlayerPrefs.Save();
		}
		if(b1==null){
			b1 = gameObject.transform.GetChild(0).gameObject.GetComponent<Button>();
		}
		if(b2 == null){
			b2 = gameObject.transform.GetChild(1).gameObject.GetComponent<Button>();
		}
		if(b3 == null){
		b3 = gameObject.transform.GetChild(2).gameObject.GetComponent<Button>();
		}
		// b3 always ends up as the third child's Button, whatever was assigned.
		b3 = gameObject.transform.GetChild(2).gameObject.GetComponent<Button>();
		b1.gameObject.SetActive(true);
		b2.gameObject.SetActive(true);
		b3.gameObject.SetActive(true);
		
		// Muting and the saaAmpua gate hold for 0.85 seconds, so a press carried over from play
		// can't pick an option.
		gameObject.GetComponent<AudioSource>().volume = 0;
		PointsScript.instance.eventsystemi.transform.SetParent(GameObject.Find ("Canvas").transform);
		PointsScript.instance.eventsystemi.SetActive (true);
		PointsScript.instance.eventsystemi.GetComponent<StandaloneInputModule> ().enabled = true;
		PointsScript.instance.eventsystemi.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.FindGameObjectWithTag("Buttoni"));
        GameObject.Find("KeybindingManager").GetComponent<KeyBindingManager>().MagicalHack();
		StartCoroutine (jeejeejee());
	}
	IEnumerator jeejeejee(){
		yield return new WaitForSeconds (0.85f);
		gameObject.GetComponent<AudioSource>().volume = 1;
		saaAmpua = true;
	}
		
	/// <summary>
	/// Strategy help stores 1 for itself and -1 for glove help, marks the glove offer as made and
	/// records LASIT.
	/// </summary>
	public void StrategiaApu(){
		if(saaAmpua){
			PlayerPrefs.SetInt("StrategiaApu",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("GloveApu",-1);
			PlayerPrefs.Save();
			PointsScript.instance.GloveHelpTarjous = true;
			jatka = true;
			PlayerPrefs.SetInt("LASIT",1);
            PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Glove help stores -1 for strategy and leaves GloveApu at 0, marks the strategy offer as made
	/// and has BoxingGlove record the scene name.
	/// </summary>
	public void HanskaApu(){
		if (saaAmpua) {
			PlayerPrefs.SetInt ("StrategiaApu", -1);
			PlayerPrefs.Save ();
			PlayerPrefs.SetInt ("GloveApu", 0);
			PlayerPrefs.Save ();
			PointsScript.instance.StrategyHelpTarjous = true;
			PointsScript.instance.gameObject.GetComponent<BoxingGlove> ().ImprintSceneName ();
			jatka = true;
			PlayerPrefs.SetInt("HANSKAT",1);
            PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Declining stores -1 for both and marks both offers as made.
	/// </summary>
	public void EiApua(){
		if(saaAmpua){
			PlayerPrefs.SetInt("StrategiaApu",-1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("GloveApu",-1);
			PlayerPrefs.Save();
			PointsScript.instance.StrategyHelpTarjous = true;
			PointsScript.instance.GloveHelpTarjous = true;
			jatka = true;
		}
	}
}

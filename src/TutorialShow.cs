/*
 * Runs the scrolling tutorial and credits screens and the second tutorial page, choosing by scene
 * name when a key may leave and where to go. TutorialScreen2 and CREDITMENUSTA allow leaving at
 * once; other scenes wait 10 seconds. The text scrolls on TutorialScreen and CREDITMENUSTA, and
 * when the musat audio stops those screens move on by themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class TutorialShow : MonoBehaviour {
    public GameObject[] pageSounds;
	bool annalupa = false;
	public GameObject teksti;
	public GameObject musat;
	// Use this for initialization
	void Start () {
		if(SceneManager.GetActiveScene().name == "TutorialScreen2"){
            pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
			annalupa = true;
		}
		else if(SceneManager.GetActiveScene().name == "CREDITMENUSTA"){
			annalupa = true;
			// On the credits scene musat is replaced by the first child of MenuMusic.
			musat = GameObject.Find ("MenuMusic").transform.GetChild (0).gameObject;
		}
		else {
		
		StartCoroutine (lupaantaja());
		}
	}
	IEnumerator lupaantaja(){
		yield return new WaitForSeconds (10f);
		annalupa = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(SceneManager.GetActiveScene().name == "TutorialScreen" 
        || SceneManager.GetActiveScene().name == "CREDITMENUSTA"){
        // The text moves 0.02 units per frame, so scroll speed follows the frame rate.
        teksti.transform.Translate (Vector3.up * 0.02f);
        }
		if(SceneManager.GetActiveScene().name == "TutorialScreen" 
		&& !musat.GetComponent<AudioSource>().isPlaying){
		Destroy(GameObject.Find("Musa"));
			SceneManager.LoadScene("ObvonoSplash");
		}
		if(SceneManager.GetActiveScene().name == "CREDITMENUSTA" 
		&& !musat.GetComponent<AudioSource>().isPlaying){
		Destroy(GameObject.Find("Musa"));
		StartCoroutine (BackToMenuJuu());
		}
		if(Input.anyKeyDown && annalupa){
        StartCoroutine (BackToMenuJuu());
       
		}
		   
	}
    IEnumerator BackToMenuJuu(){
		if(SceneManager.GetActiveScene().name == "TutorialScreen"){
			Destroy(GameObject.Find("Musa"));
			SceneManager.LoadScene("ObvonoSplash");
		}
		else if(SceneManager.GetActiveScene().name == "CREDITMENUSTA" ){
			SceneManager.LoadScene("MainMenu");
		}
		else if(SceneManager.GetActiveScene().name == "TutorialScreen2"){
		pageSounds[Random.Range(0, pageSounds.Length)].GetComponent<AudioSource>().Play();
		Camera.main.GetComponentInChildren<Animator>().SetTrigger("PageChange");
		yield return new WaitForSeconds (0.56f);
        // Baby1 loads only when EkaKerta exists and is 0; setting it to 1 sends later visits to
        // MainMenu.
        if(PlayerPrefs.HasKey("EkaKerta") && PlayerPrefs.GetInt("EkaKerta") == 0){
        PlayerPrefs.SetInt("EkaKerta", 1);
		SceneManager.LoadScene ("Baby1");
        }
        else {
        SceneManager.LoadScene ("MainMenu");
        }
		}
        
    }
}

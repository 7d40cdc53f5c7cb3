/*
 * Plays the intro movie on a RawImage with its soundtrack, destroys any MenuMusic object, and
 * loads TitleScreen once the movie stops. If no "resolution" preference exists yet, it first
 * switches to fullscreen at the largest mode and saves "full", so that setup runs only once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Script for intro Obvono logo screen
[RequireComponent (typeof (AudioSource))]
public class ObvonoSplashPlay : MonoBehaviour {

    public MovieTexture movie;
	private AudioSource audio1;

    // Use this for initialization
    void Start () {
		//Setup default resolution
		if (!PlayerPrefs.HasKey ("resolution")) {
			Resolution[] resolutions = Screen.resolutions;
			// Screen.resolutions is ordered smallest to largest, so after reversing, index 0 is
			// the largest mode.
			System.Array.Reverse (resolutions);
			Screen.SetResolution(resolutions[0].width, resolutions[0].height, true);
			PlayerPrefs.SetString("resolution", "full");
			PlayerPrefs.Save ();
		}

		//Movie part
        GetComponent<RawImage>().texture = movie;
        audio1 = GetComponent<AudioSource>();
        audio1.clip = movie.audioClip;
        movie.Play();
        audio1.Play();
		StartCoroutine ("waitForMovieEnd");

		if (GameObject.Find ("MenuMusic"))
			Destroy (GameObject.Find ("MenuMusic"));
    }

	IEnumerator waitForMovieEnd() {
		// Polls once per frame until isPlaying turns false.
		while (movie.isPlaying) {
			yield return new WaitForEndOfFrame ();
		}
		onMovieEnded ();
	}

	void onMovieEnded() {
		SceneManager.LoadScene ("TitleScreen");
	}

    // Update is called once per frame
    void Update () {

	}
}

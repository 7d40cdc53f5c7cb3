/*
 * Persists the effects volume slider: Start loads SFXVolume into it and OnDestroy saves its value
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SFXVolumeSliderSave : MonoBehaviour {
    public Slider SFXSlider;
	// Use this for initialization
	void Start () {
        // GetFloat returns 0 when the key is absent, so the slider starts at 0 the first time.
        SFXSlider.value = PlayerPrefs.GetFloat ("SFXVolume");
	}
	void OnDestroy(){
        PlayerPrefs.SetFloat ("SFXVolume",SFXSlider.value);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;
using UnityEngine.UI;

public class MusicVolumeSliderSave : MonoBehaviour {

    // Use this for initialization
    void Start () {
        MusicSlider.value = PlayerPrefs.GetFloat("MusicVolume");
        
    }

    // Update is called once per frame
    void Update () {
		
	}

    public Slider MusicSlider;

    void OnDestroy()
    {
        PlayerPrefs.SetFloat("MusicVolume", MusicSlider.value);
        PlayerPrefs.Save();
    }
    
}

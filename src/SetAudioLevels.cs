/*
 * Wraps the mixer's exposed musicVol and sfxVol parameters, letting sliders set both levels and
 * OptionsManager read back the music level.
 */
using UnityEngine;
using UnityEngine.Audio;


public class SetAudioLevels : MonoBehaviour {
	
	public AudioMixer mainMixer;
	
	public void SetMusicLevel(float musicLvl){
		mainMixer.SetFloat("musicVol", musicLvl);
	}
	public void SetSfxLevel(float sfxLevel){
		mainMixer.SetFloat ("sfxVol", sfxLevel);
	}
	public float GetMusicLevel(){
		float x;
		mainMixer.GetFloat ("musicVol", out x);
		return x;
	}
}

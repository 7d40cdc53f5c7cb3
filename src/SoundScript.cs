/*
 * Keeps one music source alive across scene loads and lets other scripts stop, restart, lower and
 * restore it. When a scene with its own SoundScript loads, Awake compares the two music clips.
 * With a different clip, the old instance is replaced and this one becomes the static instance.
 * With the same clip, the old instance keeps playing, adopts the scene's Ambient-tagged object,
 * and the newcomer is destroyed. DefaultVolume, read in Awake, is the level MusicFadeBack returns
 * to after MusicFade or MusicZeroVolume.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    public AudioSource gamemusic;
    public GameObject[] startsounds;
    public GameObject[] endsounds;
    private float DefaultVolume;
    private float volumetaltio;
    public static SoundScript instance;
    
    public GameObject ambienttaltio;
    public bool Musicon = true;

    private void Awake()
    {
 
        // A second instance appears whenever a scene with its own SoundScript loads, because the
        // earlier one survived through DontDestroyOnLoad.
        if (instance != null && instance != this)
        {

            if (instance.gamemusic.clip != gamemusic.clip)
            {
                instance.MusicOff();
                MusicOn();
                Destroy(instance.gameObject);

                GameObject[] ambienttaltiot = GameObject.FindGameObjectsWithTag("Ambient");

                // An Ambient object is adopted only when exactly one exists. With two or more,
                // none is reparented on this path.
                if (ambienttaltiot.Length == 1)
                {
                    ambienttaltio = ambienttaltiot[0];
                    ambienttaltio.transform.SetParent(transform);
                }
            
                instance = this;
                DontDestroyOnLoad(this.gameObject);

            }

            else
            {
                // Same clip: the existing instance keeps its music, restarting it if stopped or
                // returning it to its default volume if playing.
                if (!instance.gamemusic.isPlaying)
                {
                    instance.MusicOn();
                }
                else { instance.MusicFadeBack(); }
                GameObject[] ambienttaltiot = GameObject.FindGameObjectsWithTag("Ambient");

                if (ambienttaltiot.Length == 1)
                {
                    ambienttaltio = ambienttaltiot[0];
                    ambienttaltio.transform.SetParent(instance.transform);
                }

                if (ambienttaltiot.Length>1)
                {
                    // The instance adopts each Ambient object that differs from its current
                    // ambienttaltio, so the last differing one becomes instance.ambienttaltio. The
                    // next loop destroys all others. Example: [old, new] adopts new, then destroys
                    // old.
                    for(int i=0; i<ambienttaltiot.Length; i++)
                    {
                        if (ambienttaltiot[i] != instance.ambienttaltio)
                        {
                            print(ambienttaltiot[i]);
                            instance.ambienttaltio = ambienttaltiot[i];
                                instance.ambienttaltio.transform.SetParent(instance.transform);
                        }                      

                        }
               for(int i=0; i<ambienttaltiot.Length; i++)
                        {
                        if (ambienttaltiot[i] != instance.ambienttaltio)
                        {
                            Destroy(ambienttaltiot[i].gameObject);
                        }

                    }
                }
                // Destroy takes effect at the end of the frame, so the lines below still run for
                // this object before it is removed.
                Destroy(gameObject);
            }
        }
        else {
            if (GameObject.FindGameObjectWithTag("Ambient"))
            {
                ambienttaltio = GameObject.FindGameObjectWithTag("Ambient");
            }
            instance = this;
        }

        
        // DefaultVolume records the volume before any fading, giving MusicFadeBack the authored
        // level to return to.
        DefaultVolume = gamemusic.volume;
        DontDestroyOnLoad(gameObject);

        
    }

    public void MusicOn()
    {
        // Music restarts only while Musicon is true, so clearing that flag keeps MusicOn silent.
        if (Musicon == true)
        {
            gamemusic.Play();
        }
    }
    public void MusicOff()
    {
        gamemusic.Stop();
    }
    public void MusicFade()
    {
        // Each call divides the current volume by 4. Two calls from 1.0 give 0.0625, and
        // MusicFadeBack resets to DefaultVolume rather than multiplying back.
        gamemusic.volume = gamemusic.volume/4;
    }
    public void MusicFadeBack()
    {

        gamemusic.volume = DefaultVolume;
        
    }
    public void MusicZeroVolume()
    {
        gamemusic.volume = 0;
    }
}

/*
 * Ends a level. A coroutine slows time, fades the music and cloth sound and fades in a strip
 * sprite, then restores time and stores the unlock state, bests and an achievement. It then shows
 * the clear texts and waits for a button press. After a closing animation it turns off the glove
 * helper, resets the help flags and loads the next scene in build order. Everything after endthis
 * runs inside that one coroutine, so the steps happen strictly in order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using InControl;

public class ENDSCRIPTI : MonoBehaviour {
    public SpriteRenderer STRAIP;

    void Start()
    {
    }

    //Tätä kutsutaan kun pelihahmo koskee Finish-triggeriin (vihreä neliö radoissa)
    public void endthis(){
        StartCoroutine(nyloppuu());
        gameObject.GetComponent<AudioSource>().Play();
    }

    IEnumerator nyloppuu(){
        AudioSource cloth = GameObject.Find("Cloth").GetComponent<AudioSource>();

        // yy counts the fade down by 0.011 per tick. After 28 ticks it is below 0.7, and the frame
        // collider is disabled on every later tick. After 110 ticks it is below -0.2 and the loop
        // ends; by then timeScale has dropped by 0.44.
        float yy = 1;
        while(true){
            // WaitForSeconds uses scaled time, so each tick takes longer in real time as timeScale
            // falls.
            yield return new WaitForSeconds(0.08f);
            Time.timeScale -= 0.004f;
            PointsScript.instance.timetime = Time.timeScale;
            SoundScript.instance.gamemusic.volume = SoundScript.instance.gamemusic.volume - 0.01f;
            cloth.volume = SoundScript.instance.gamemusic.volume - 0.005f;
            STRAIP.color = new Color(1,1,1, (STRAIP.color.a + 0.011f));
            yy -= 0.011f;
            if(yy < 0.7f){
                print("GÖÖ!");
                GameObject.Find("Test_stage2_frames").GetComponent<PolygonCollider2D>().enabled = false;
            }
            if (yy < -0.2f){
                break;
            }
        }
        Time.timeScale = 1f;
        PointsScript.instance.timetime = 1f;

        PlayerPrefs.SetInt("levelselect", 45); //Laittaa mahdolliset unlocked menun
        PlayerPrefs.Save();

        //Steam acievements:
        GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Strongerthandeath");

        //Tallentaa ennätykset, mikäli edellinen on tulluttu arvoltansa.
        if (PlayerPrefs.GetInt("Leveldeaths") < PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "deaths"))
        {
            print("UUSI ENNÄTYS kuolemissa!");
            print("Died a total of " + PlayerPrefs.GetInt("Leveldeaths") + " times!");
            // A missing key reads as 0, so a new count is stored only when a larger one is already
            // saved.
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "deaths", PlayerPrefs.GetInt("Leveldeaths"));
            PlayerPrefs.Save();
        }
        //Tallentaa venymisennätyksen.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().venypituusfloat/100 < PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + "stretch"))
        {
            print("UUSI ENNÄTYS venymisessä!");
            print("Arm stretched only a total of " + GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().venypituusfloat/100 + " meters!");

            // Stretch is stored as venypituusfloat divided by 100, and again only when it is below
            // the saved value.
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "stretch", GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().venypituusfloat/100);
            PlayerPrefs.Save();
        }

        //Tästä eteenpäin, nyt tehtävä pelihahmon tekemä animaatio
        GameObject inconf = GameObject.Find("Clear");
        Camera.main.GetComponent<OutlineEffect>().enabled = false;
        inconf.GetComponent<MakeEndTexts>().maketexts();
        inconf.GetComponent<Animator>().SetTrigger("getu");

        yield return new WaitForSeconds(0.5f);

		//Laittaa pelin paussille yhden inputin ajaksi (odottaa inputtia)
        bool canIContinue = false;

		while(!canIContinue){
			// Polls once per frame, since WaitForSeconds(0) resumes on the next frame. Either the
			// Action1 control or the up key binding continues.
			if(InputManager.ActiveDevice.GetControl(InputControlType.Action1).WasPressed || KeyBindingManager.GetKeyDown(keyType.up)){
				canIContinue = true;
			}
			yield return new WaitForSeconds(0);
		}

        //Pistää canvaksen alas ja piilottaa keräilyindikaattorin.
        GameObject.Find("Canvas").GetComponent<Canvas>().sortingOrder = -1;
        PointsScript.instance.collectibleindicator.gameObject.SetActive(false);

        //Tuhoaa SoundScriptin koska rakennetaan uusi.
        Destroy(SoundScript.instance.gameObject);

        //Animaatio alas nykyscenestä (ennen kaikkien menulukkojen avautumisia)
        inconf.GetComponent<Animator>().SetTrigger("dissaus");
        yield return new WaitForSeconds(3);

        // The help level named in HelpLevelName gets the final glove removal; every other level
        // gets the ordinary one.
        if (SceneManager.GetActiveScene().name == PlayerPrefs.GetString("HelpLevelName") ){
            PointsScript.instance.GetComponent<BoxingGlove>().FinalGloveOff();
        }else{
            PointsScript.instance.GetComponent<BoxingGlove>().SetGloveOff();
        }

        //Palautetaan vipu alas, jotta autoplugi toimii.
        PlayerPrefs.SetInt("StrategiaApu", 0);
        PlayerPrefs.SetInt("GloveApu", 0);
        PlayerPrefs.Save();
        //Play Animations at next level.
        PlayerPrefs.SetInt("startanimation", 1);
        PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        // LoadScene takes effect after this frame, so the current Player can still be found and
        // cleaned up here.
        GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().escape(); // Tämä tekee scenen siivouksen jos olet ladannut itsesi pelin sisäisellä ladulla
    }
}

/*
 * Touching this trigger cleans up the player, removes the music object, loads the AnimalDisco
 * scene and grants an achievement. In that scene, any key leads on to MummolaNavetta.
 */
using UnityEngine;

public class GoToDisco : MonoBehaviour {

	private void OnTriggerEnter2D()
	{ //Vihreä levy menu animaatioon
        GameObject.FindGameObjectWithTag("Player").GetComponent<RollBackPositions>().escape();
        Destroy(GameObject.Find("MusicScript"));
		UnityEngine.SceneManagement.SceneManager.LoadScene("AnimalDisco");

        //Steam acievements:
        GameObject.Find("SteamManager").GetComponent<SteamManager>().Achieve("Barnparty");
	}

	// Update is called once per frame
	void Update () {
		
		if(Input.anyKey){
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "AnimalDisco"){
				UnityEngine.SceneManagement.SceneManager.LoadScene("MummolaNavetta");
			}
		}
		
	}
}

/*
 * Logs the Steam persona name at start, but only after SteamManager has initialised.
 */
using UnityEngine;

public class SteamScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        if (SteamManager.Initialized)
        {
            string name = Steamworks.SteamFriends.GetPersonaName();
            Debug.Log(name);
        }
	}

}

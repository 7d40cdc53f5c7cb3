/*
 * Publishes itself as a static instance in Awake, so other scripts can read the multiplayer flag
 * and up to four hand objects.
 */
using UnityEngine;

public class LocalMulti : MonoBehaviour {

    public static LocalMulti instance;
    public bool multiplayer;
    public GameObject[] hands = new GameObject[4];
    
	void Awake ()
    {
        instance = this;
	}
}
